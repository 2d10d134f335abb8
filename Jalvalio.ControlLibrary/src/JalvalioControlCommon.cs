/*
 * Supplies the shared colors and fonts for the library's controls, read once from
 * ProductConfiguration.xml in the executable's folder. Every public Font and Color getter first
 * calls Initialize, which loads the file on its first call and then does nothing on later calls.
 * The fields start with built-in defaults, and each value read from the file replaces its default.
 * If loading fails partway, values assigned before the failure are kept and the rest stay at their
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using System.Xml;

namespace Jalvalio.ControlLibrary
{
    public static class JalvalioControlCommon
    {
        #region Colors
        // Be careful when changing these defaults, because this will change the application without warning!
        private static bool initialized = false;
        /// <summary>
        /// Colors are stored as 0xRRGGBB integers with no alpha byte. The getters add full opacity
        /// when they build a Color.
        /// </summary>
        private static int _ForeColor = 0x365B78;
        private static int _ForeColorDisabled = 0x696969; // dim grey ;
        private static int _BorderColor = 0x365B78;
        private static int _BackColor = 0xDAE0E3;
        /// <summary>
        /// Static initializers run in text order, so this copies 0xDAE0E3 at type load. A later
        /// change to _BackColor does not carry over to it.
        /// </summary>
        private static int _BackColorHighlight = _BackColor;
        private static int _BackColorHighlight2 = _ForeColor;
        private static int _BackColorContent = 0xFFFFFF; // white;
        private static int _BackColorDisabled = 0xF5F5F5;
        private static int _ErrorColor = 0xFF0000;
        private static int _HighlightColor = 0xFF0000;

        // Font
        public static string _FontName = "Arial";
        /// <summary>
        /// Filled in by Initialize from the first OEM element. Reading this field does not call
        /// Initialize, so it stays empty until a getter has run, and it also stays empty if the
        /// file has no OEM element.
        /// </summary>
        public static string OEMName = "";

        // Font size
        public static float _FontSizeSmall = 9;
        public static float _FontSizeMedium = 12;
        public static float _FontSizeBig = 20;

        /// <summary>
        /// Each call builds a new Font from the current name and size, so the caller owns the
        /// returned object and must dispose it.
        /// </summary>
        public static System.Drawing.Font FontSmall
        {
            get
            {
                Initialize();
                return new System.Drawing.Font(_FontName, _FontSizeSmall);
            }
        }

        public static System.Drawing.Font FontMedium
        {
            get
            {
                Initialize();
                return new System.Drawing.Font(_FontName, _FontSizeMedium);
            }
        }

        public static System.Drawing.Font FontBig
        {
            get
            {
                Initialize();
                return new System.Drawing.Font(_FontName, _FontSizeBig);
            }
        }

        public static Color ForeColor
        {
            get
            {
                Initialize();
                // Color.FromArgb(int) reads the top byte as alpha, which is 0 for these 24-bit
                // values, so the value is rewrapped with alpha 255. For example, 0x365B78 gives R
                // 54, G 91, B 120 at full opacity.
                return Color.FromArgb(255, Color.FromArgb(_ForeColor));
            }
        }

        public static Color ForeColorDisabled
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_ForeColorDisabled));
            }
        }
        
        public static Color BackColor
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_BackColor));
            }
        }

        public static Color BackColorHighlight
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_BackColorHighlight));
            }
        }

        public static Color BackColorHighlight2
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_BackColorHighlight2));
            }
        }

        public static Color BackColorContent
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_BackColorContent));
            }
        }

        public static Color BackColorDisabled
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_BackColorDisabled));
            }
        }

        public static Color BorderColor
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_BorderColor));
            }
        }


        public static Color ErrorColor
        {
            get
            {
                Initialize();
                return Color.FromArgb(255, Color.FromArgb(_ErrorColor));
            }
        }

        /// <summary>
        /// Removes any '#' and parses the rest as hex, so "#DAE0E3" becomes 0xDAE0E3. A missing
        /// element (null) or bad text throws inside the try and returns 0x00FF00 instead of the
        /// field's default.
        /// </summary>
        private static int TryParseColorAttributeValue(XElement element)
        {
            try
            {
                return Convert.ToInt32(element.Value.Replace("#", ""), 16);
            }
            catch
            {
                // We hope that we never get here...
                return 0x00FF00;
            }
        }

        private static void Initialize()
        {
            if (initialized)
                return;

            try
            {
                XElement element = null;
                XDocument document;
                // DTDs are skipped and no resolver is set, so external resources referenced by the
                // file are not loaded.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                // The path is based on the executable's folder, not the working directory. If the
                // file is missing, the exception is caught below and all defaults are kept.
                using (XmlReader reader = XmlReader.Create(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ProductConfiguration.xml"), settings))
                {
                    document = XDocument.Load(reader);
                }
                IEnumerable<XElement> oemElements = document.Descendants("ProductConfiguration").Elements("OEM");

                string OEM = String.Empty;
                if (oemElements.FirstOrDefault() != null)
                {
                    OEMName = oemElements.FirstOrDefault().Value;
                    // Chooses the configuration block whose OEM attribute matches. If no block
                    // matches, element is null and the next line throws. A block with no OEM
                    // attribute throws here. Either way the remaining settings are skipped.
                    element = document.Descendants("ControlLibraryConfiguration").FirstOrDefault(x => (x.Attribute("OEM").Value == OEMName));

                    // Each color is looked up inside Colors. If an entry is absent, the helper
                    // returns green for it rather than keeping the default.
                    _ForeColor = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("ForeColor").FirstOrDefault());
                    _ForeColorDisabled = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("ForeColorDisabled").FirstOrDefault());
                    _BackColor = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("BackColor").FirstOrDefault());
                    _BackColorContent = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("BackColorContent").FirstOrDefault());
                    _BackColorDisabled = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("BackColorDisabled").FirstOrDefault());
                    _BackColorHighlight = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("BackColorHighlight").FirstOrDefault());
                    _BackColorHighlight2 = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("BackColorHighlight2").FirstOrDefault());
                    _BorderColor = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("BorderColor").FirstOrDefault());
                    _ErrorColor = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("ErrorColor").FirstOrDefault());
                    // The tag read here is "Highlight", not "HighlightColor".
                    _HighlightColor = TryParseColorAttributeValue(element.Descendants("Colors").Descendants("Highlight").FirstOrDefault());

                    IEnumerable<XElement> fonts = element.Descendants("Fonts").Descendants("Regular");

                    if (fonts != null && fonts.Any())
                    {
                        _FontName = fonts.FirstOrDefault().Value;
                    }
                    IEnumerable<XElement> fontSizes = element.Descendants("FontSizes");

                    // If a size element is absent, that size keeps its default.
                    if (fontSizes.Any())
                    {
                        IEnumerable<XElement> small = fontSizes.Descendants("Small");
                        IEnumerable<XElement> medium = fontSizes.Descendants("Medium");
                        IEnumerable<XElement> big = fontSizes.Descendants("Big");

                        if (small.Any())
                        {
                            // SingleOrDefault throws when more than one Small element exists.
                            // Convert.ToSingle uses the current culture, so the decimal separator
                            // follows the machine's settings.
                            _FontSizeSmall = Convert.ToSingle(small.SingleOrDefault().Value);
                        }
                        if (medium.Any())
                        {
                            _FontSizeMedium = Convert.ToSingle(medium.SingleOrDefault().Value);
                        }
                        if (big.Any())
                        {
                            _FontSizeBig = Convert.ToSingle(big.SingleOrDefault().Value);
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            // Set even after a failure, so a failed load is not retried and defaults or partial
            // values stay for the life of the process.
            initialized = true;
        }
        #endregion
    }
}
