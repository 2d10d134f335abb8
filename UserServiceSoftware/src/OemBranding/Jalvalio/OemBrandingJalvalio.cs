using System;
using System.Drawing;
using UserServiceSoftware.Properties;

namespace UserServiceSoftware.OemBranding.Jalvalio
{
    /// <summary>
    /// Branding of the Jalvalio edition (the default). Icons and pictures are blank placeholders, texts are placeholders too.
    /// </summary>
    public class OemBrandingJalvalio : IOemBranding
    {
        public string Company { get { return "Jalvalio"; } }
        public string CompanyProduct { get { return "JalvalioGrid"; } }
        public string CompanyFullName { get { return "Jalvalio GmbH"; } }
        public string AboutCopyright { get { return "Copyright \u00A9 Jalvalio"; } }
        public string AboutCompleteMultilineAddress
        {
            get
            {
                // The three lines are joined with Environment.NewLine, so the line breaks follow
                // the platform the program runs on.
                return "Jalvalio GmbH" + Environment.NewLine +
                       "Street 1" + Environment.NewLine +
                       "00000 City";
            }
        }
        public string AboutHomepageAddress { get { return "http://www.example.com/jalvalio"; } }

        /// <summary>
        /// All three icons use size 32 and the same colour; the image width and height pairs below
        /// match the other editions exactly.
        /// </summary>
        public Icon UniversalIcon { get { return PlaceholderImages.BlankIcon(32, Color.SteelBlue); } }
        public Icon ServiceSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.SteelBlue); } }
        public Icon UserSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.SteelBlue); } }
        public Image OemLogo { get { return PlaceholderImages.Blank(182, 62); } }
        public Image SplashScreenIamge { get { return PlaceholderImages.Blank(567, 391); } }
        public Image AboutScreenIamge { get { return PlaceholderImages.Blank(260, 421); } }
    }
}
