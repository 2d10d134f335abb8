/*
 * Provides localized strings for the program: it looks up satellite resource assemblies in the
 * application folder and reads strings from the "UserServiceSoftware.Language" resources of the
 * assembly that holds MainForm. The current culture is kept in one field, and both the constructor
 * and SetCulture write that field. Every successful change, the first one included, invokes the
 * single callback passed to the constructor. GetString always reads with whatever culture is
 * current at the moment of the call. AvailableCultures does not cache its result and scans the
 * disk again each time it is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using UserServiceSoftware.View;

namespace UserServiceSoftware
{
    //************************************************************************************************

    /// <summary>
    /// LanguageManager represents the cuture resources
    /// </summary>
    public class LanguageManager
    {
        //-------------------------------------------------------------------------------------------------

        #region --- EnumSatelliteLanguages ------------------------------------------------------------
        /// <summary>
        /// A enumarate function for available cultures.
        /// </summary>
        static IEnumerable<CultureInfo> EnumSatelliteLanguages()
        {
            // The iterator is lazy, so the folder scan runs again on each enumeration. A folder
            // yields a culture only if three checks pass: its name is at most five characters, it
            // is a known culture name, and it holds the resource DLL.
            foreach (string candidateDir in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
            {
                //Get culture descriptor.
                string cultureDescriptor = Path.GetFileNameWithoutExtension(candidateDir);

                //Discard candidate if its name does not follow the profil of a culture-name.
                if (cultureDescriptor.Length > 5)
                    continue;

                //Discard candidate if its name does not follow the profil of a culture-name.
                CultureInfo cultureInfo = null;
                // GetCultureInfo throws CultureNotFoundException for an unknown name such as
                // "bin", so the folder is skipped.
                try
                {
                    cultureInfo = CultureInfo.GetCultureInfo(cultureDescriptor);
                }
                catch
                {
                    continue;
                }

                //Discard candidate if there is not direcetly a resource file available.
                string expectedResourceFile = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + ".resources.dll";
                // The file name comes from the executing assembly's file, for example X.exe gives
                // X.resources.dll inside the culture folder.
                if (File.Exists(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cultureDescriptor), expectedResourceFile)))
                {
                    yield return cultureInfo;
                }
            }
        }
        #endregion --- EnumSatelliteLanguages ------------------------------------------------------------

        //-------------------------------------------------------------------------------------------------

        #region  --- Member -----------------------------------------------------------------------------
        readonly ResourceManager recourceManager;                       //The ressource manager of current culture.
        /// <summary>
        /// Set by the constructor and by SetCulture; GetString reads it for every lookup.
        /// </summary>
        CultureInfo cultureInfo;                                        //The current used culture.
        /// <summary>
        /// Private and assigned once in the constructor, so only the delegate passed there is ever
        /// notified.
        /// </summary>
        event System.Action<LanguageManager> OnCultureChanged;          //Event for informing the outside if the culture has been changed

        /// <summary>
        /// Resturns the current culture descriptor.
        /// </summary>
        public string CultureDescriptor
        {
            get
            {
                // Returns the name taken from the culture's CompareInfo, or an empty string if no
                // culture has been set.
                if (cultureInfo != null)
                    return cultureInfo.CompareInfo.Name;

                return string.Empty;
            }
        }
        #endregion --- Member -----------------------------------------------------------------------------

        //-------------------------------------------------------------------------------------------------

        #region --- Properties -------------------------------------------------------------------------
        /// <summary>
        /// A list of available cultur descriptions.
        /// </summary>
        public IEnumerable<CultureInfo> AvailableCultures
        {
            get
            {
                return EnumSatelliteLanguages();
            }
        }
        #endregion --- Properties -------------------------------------------------------------------------

        //-------------------------------------------------------------------------------------------------

        #region --- Construction -----------------------------------------------------------------------
        public LanguageManager(Action<LanguageManager> onCultureChanged, string cultureDescriptor)
        {
            // The callback is stored before the try block, so it stays assigned even if
            // initialization fails.
            this.OnCultureChanged = onCultureChanged;
            try
            {
                this.recourceManager = new ResourceManager("UserServiceSoftware.Language", typeof(MainForm).Assembly);
                // CreateSpecificCulture turns a neutral name into a specific culture, for example
                // "de" into "de-DE". A null or unknown name makes it throw.
                this.cultureInfo = CultureInfo.CreateSpecificCulture(cultureDescriptor);

                if (onCultureChanged != null)
                {
                    // The callback runs last, so the handler gets a manager that already has both
                    // its resource manager and its culture.
                    onCultureChanged(this);
                }
            }
            catch
            {
                // Any failure, including one thrown by the callback, is replaced by this generic
                // exception, and the original exception is not kept.
                throw new Exception("LanguageManager: Init failed");
            }
        }
        #endregion --- Construction -----------------------------------------------------------------------

        //-------------------------------------------------------------------------------------------------

        #region --- MethodSetCulture ------------------------------------------------------------------
        /// <summary>
        /// Sets the current culture.
        /// </summary>
        public void SetCulture(string cultureDescriptor)
        {
            try
            {
                // Only the lookup culture changes here; the resource manager stays the same.
                this.cultureInfo = CultureInfo.CreateSpecificCulture(cultureDescriptor);
                if (this.OnCultureChanged != null)
                {
                    OnCultureChanged(this);
                }
            }
            catch
            {
                // An exception thrown by the callback is also reported as a culture selection
                // failure.
                throw new Exception("LanguageManager: culture selction failed");
            }
        }
        #endregion --- MethodSetCulture ------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------

        #region --- MethodGetString --------------------------------------------------------------------

        /// <summary>
        /// Get the culture dependent string of current culture.
        /// </summary>
        public string GetString(string key)
        {
            try
            {
                if (recourceManager != null && cultureInfo != null)
                {
                    // If the key is missing, GetString returns null. The Replace call then throws,
                    // and the catch reports the culture and the key.
                    string value = recourceManager.GetString(key, cultureInfo);
                    // Escape text stored literally in resources is converted. The two characters
                    // backslash-r become a real line break, and backslash-n is dropped. For
                    // example, "A\r\nB" becomes A, a newline, then B.
                    value = value.Replace("\\r", Environment.NewLine);
                    value = value.Replace("\\n", "");
                    return value;
                }
            }
            catch
            {
                string cultureName = cultureInfo != null ? cultureInfo.DisplayName : "?";
                throw new Exception(string.Format("Culture = {0}, Key = {1}", cultureName, key));
            }

            return string.Empty;
        }
        #endregion --- MethodGetString --------------------------------------------------------------------
    }
    //************************************************************************************************
}
