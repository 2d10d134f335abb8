/*
 * Builds the about dialog from OEM branding, application configuration and a localized disclaimer.
 * The constructor picks one branding object from the configured OEM type, then fills the
 * designer-created controls from it. The same branding object is used again when the link is
 * clicked. GetDefaultBrowserPath reads the registry so the homepage can be opened in a browser,
 * and the assembly accessors read attributes of the executing assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using BusinessLogic;

using Microsoft.Win32;

using Jalvalio.ControlLibrary;

using UserServiceSoftware.OemBranding;
using UserServiceSoftware.OemBranding.Jalvalio;

namespace UserServiceSoftware.View
{
    internal partial class JalvalioAboutBox : Jalvalio.ControlLibrary.JalvalioForm
    {
        /// <summary>
        /// Set once in the constructor and read again by linkLabel_LinkClicked, so the link always
        /// opens the same homepage address the label shows.
        /// </summary>
        private IOemBranding oemBranding = null;
        private readonly LanguageManager languageManager;

        public JalvalioAboutBox()
        {
            // Built with the saved user culture; only the "Disclaimer" string is read from it
            // below.
            languageManager = new LanguageManager(null, UserServiceSoftware.Properties.Settings.Default.UserCulture);

            // Any OEM type other than FENRIMEX or QUARILIN falls back to the Jalvalio branding, so
            // oemBranding is never null after this block.
            if (SoftwareConfiguration.OemType == OemTypes.FENRIMEX)
            {
                oemBranding = new OemBranding.FenriMex.OemBrandingFenriMex();
            }
            else if (SoftwareConfiguration.OemType == OemTypes.QUARILIN)
            {
                oemBranding = new OemBranding.QuariLin.OemBrandingQuariLin();
            }
            else
            {
                oemBranding = new OemBrandingJalvalio();
            }

            // Creates every control assigned below, so it must run before those assignments or
            // they would dereference null fields. It also sets the designer placeholder texts,
            // which the lines after it replace.
            InitializeComponent();

            // Joins the two parts with one space, e.g. CompanyProduct "Acme" and ProductName
            // "Service" give "Acme Service".
            labelProductName.Text = string.Format("{0} {1}", oemBranding.CompanyProduct, SoftwareConfiguration.ProductName);
            labelVersion.Text = string.Format("Version {0}", SoftwareConfiguration.AppVersionString);
            labelCopyright.Text = oemBranding.AboutCopyright;
            labelCompanyName.Text = oemBranding.CompanyFullName;
            companyPicture.Image = oemBranding.AboutScreenIamge;
            textBoxDisclaimer.Text = this.languageManager.GetString("Disclaimer");
            // Two line breaks leave one empty line between the localized disclaimer and the
            // multiline address.
            textBoxDisclaimer.Text += Environment.NewLine;
            textBoxDisclaimer.Text += Environment.NewLine;
            textBoxDisclaimer.Text += oemBranding.AboutCompleteMultilineAddress;

            linkLabel.Text = oemBranding.AboutHomepageAddress;
        }

        #region Assembly Attribute Accessors

        public string AssemblyTitle
        {
            get
            {
                // Only the first attribute found is used; an empty title counts as missing.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // Fallback when no usable title exists, e.g. a CodeBase ending in "/App.exe" gives
                // "App".
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // This and the other accessors below return an empty string instead of null when
                // the attribute is absent.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// Return the path to the exe of the current default web browser in Windows
        /// </summary>
        private static string GetDefaultBrowserPath()
        {
            // Open command registered for the HTML file class, read-only.
            string keyPath = @"htmlfile\shell\open\command";

            RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(keyPath, false);
            // Without the key (no Windows registry, as under Mono) there is no browser path.
            if (registryKey == null)
                return null;

            // get program path from value; a missing or unquoted command gives no browser path
            var command = ((string)registryKey.GetValue(null, string.Empty)).Split('"');
            // Splitting on quotes puts a quoted executable path at index 1. For example,
            // "\"C:\\b\\b.exe\" \"%1\"" splits into "", "C:\\b\\b.exe", " ", "%1", "", so the
            // result is C:\\b\\b.exe.
            return command.Length > 1 ? command[1] : null;
        }

        /// <summary>
        /// The homepage is passed as an argument to the browser executable instead of being started
        /// directly, unless no browser is registered.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no browser path, the address itself is started and the shell decides how to
            // open it. Otherwise, it becomes the browser's argument.
            string browserPath = GetDefaultBrowserPath();
            if (browserPath == null)
                Process.Start(oemBranding.AboutHomepageAddress);
            else
                Process.Start(browserPath, oemBranding.AboutHomepageAddress);
        }
    }
}
