/*
 * Keeps country code names and descriptions, loaded from an XML file, in static state. Initialize
 * must run first and loads the file once; Import replaces both the file at the stored path and the
 * list in memory. GetNameForCode and GetDescriptionForCode return the matching entry's text, or an
 * empty string when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;

namespace contracts.datacontracts.models.common
{
    public static class CountryCodeLookup
    {
        const double UsedXmlVersion = 0;
        static bool _initialized = false;

        // Country code descriptions for english language.
        class CountryCodeDescription
        {
            public int Value { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }

        // Contains all country code descriptions
        static List<CountryCodeDescription> _countryCodeDescription = null;
        static String _xmlFilePath = null;  // source used for initialization

        public static void Initialize(String xmlfilepath)
        {
            // Later calls are ignored even with another path; if Load throws, the flag stays false
            // and a later call can try again.
            if (!_initialized)
            {
                _countryCodeDescription = Load(xmlfilepath);
                _xmlFilePath = xmlfilepath;
                _initialized = true;
            }
        }

        /// <summary>
        /// Needs Initialize first for the target path. Any failure, including the version check or
        /// a bad entry in Load, returns false and leaves the current list in place.
        /// </summary>
        public static bool Import(String fileName)
        {
            try
            {
                var tempCountryCodeDescription = Load(fileName);
                if (tempCountryCodeDescription != null)
                {
                    // The file is copied over the stored source only after it loaded, so a file
                    // that fails to load never replaces it.
                    File.Copy(fileName, _xmlFilePath, true);
                    _countryCodeDescription = tempCountryCodeDescription;
                    return true;
                }
            }
            catch { }

            return false;
        }



        /// <summary>
        /// Reads the Version element first and throws if it is below UsedXmlVersion; then each
        /// CountryCode element needs Value, Name and Description attributes. One entry that fails
        /// to parse makes the whole result null. Called from Initialize, the version exception
        /// reaches the caller; from Import it becomes false.
        /// </summary>
        static List<CountryCodeDescription> Load(String fileName)
        {
            // Load XML File Containing Country Codes
            XDocument document = XDocument.Load(fileName);

            // Extract Data for Table
            var countryCodeDescription = new List<CountryCodeDescription>();

            // Get Version
            double version = XmlConvert.ToDouble(document.Descendants("Version").FirstOrDefault().Value);

            // if downloads are added never reduce the version!
            if (version < UsedXmlVersion)
                throw new Exception("CountryCode downgrade not allowed, imported file older than currently used!" + Environment.NewLine + "Program will be closed!");

            // Extrct Country Codes with Name and Description
            foreach (XElement element in document.Descendants("CountryCode"))
            {
                try
                {
                    var countryCode = new CountryCodeDescription()
                    {
                        Value = XmlConvert.ToInt32(element.Attribute("Value").Value),
                        Name = element.Attribute("Name").Value,
                        Description = element.Attribute("Description").Value
                    };
                    countryCodeDescription.Add(countryCode);
                }
                catch
                {
                    return null; // exception (for example bad format) in xml
                }
            }

            return countryCodeDescription;
        }



        public static String GetNameForCode(int code)
        {
            var entry = Lookup(code);
            if (entry != null)
                return entry.Name;
            return String.Empty;
        }


        public static String GetDescriptionForCode(int code)
        {
            var entry = Lookup(code);
            if (entry != null)
                return entry.Description;
            return String.Empty;
        }

        static CountryCodeDescription Lookup(int code)
        {
            // Every lookup throws until Initialize has succeeded.
            if (!_initialized) throw new Exception("CountryCodeLook static class used before init");

            CountryCodeDescription description;
            try
            {
                // First takes the earliest entry when a code appears twice; no match, or a null
                // list after a failed load, ends in the catch and yields null, so the getters
                // return an empty string.
                description = _countryCodeDescription.Where(x => x.Value == code).First();
            }
            catch
            {
                description = null;
            }

            return description;
        }
    }
}
