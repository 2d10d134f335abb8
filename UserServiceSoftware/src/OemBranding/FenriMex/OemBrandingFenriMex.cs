using System;
using System.Drawing;
using UserServiceSoftware.Properties;

namespace UserServiceSoftware.OemBranding.FenriMex
{
    /// <summary>
    /// Branding of the FenriMex edition. Icons and pictures are blank placeholders, texts are placeholders too.
    /// </summary>
    public class OemBrandingFenriMex : IOemBranding
    {
        public string Company { get { return "FenriMex"; } }
        public string CompanyProduct { get { return "FenriMex PlugnPlay"; } }
        public string CompanyFullName { get { return "FenriMex GmbH"; } }
        public string AboutCopyright { get { return "Copyright \u00A9 FenriMex"; } }
        public string AboutCompleteMultilineAddress
        {
            get
            {
                // The three lines are joined with Environment.NewLine, so the line breaks match
                // the platform the program runs on.
                return "FenriMex GmbH" + Environment.NewLine +
                       "Street 1" + Environment.NewLine +
                       "00000 City";
            }
        }
        public string AboutHomepageAddress { get { return "http://www.example.com/fenrimex"; } }

        /// <summary>
        /// All three icons use the same size 32 and one colour; across the shown brandings, only
        /// this colour differs between editions.
        /// </summary>
        public Icon UniversalIcon { get { return PlaceholderImages.BlankIcon(32, Color.DarkOrange); } }
        public Icon ServiceSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.DarkOrange); } }
        public Icon UserSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.DarkOrange); } }
        public Image OemLogo { get { return PlaceholderImages.Blank(182, 62); } }
        public Image SplashScreenIamge { get { return PlaceholderImages.Blank(567, 391); } }
        public Image AboutScreenIamge { get { return PlaceholderImages.Blank(260, 421); } }
    }
}
