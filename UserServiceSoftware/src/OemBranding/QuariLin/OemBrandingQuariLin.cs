using System;
using System.Drawing;
using UserServiceSoftware.Properties;

namespace UserServiceSoftware.OemBranding.QuariLin
{
    /// <summary>
    /// Branding of the QuariLin edition. Icons and pictures are blank placeholders, texts are placeholders too.
    /// </summary>
    public class OemBrandingQuariLin : IOemBranding
    {
        public string Company { get { return "QuariLin"; } }
        public string CompanyProduct { get { return "QuariLin Solar"; } }
        public string CompanyFullName { get { return "QuariLin GmbH"; } }
        public string AboutCopyright { get { return "Copyright \u00A9 QuariLin"; } }
        public string AboutCompleteMultilineAddress
        {
            get
            {
                // The three lines are joined with Environment.NewLine, so each line break matches
                // the platform the program is running on.
                return "QuariLin GmbH" + Environment.NewLine +
                       "Street 1" + Environment.NewLine +
                       "00000 City";
            }
        }
        public string AboutHomepageAddress { get { return "http://www.example.com/quarilin"; } }

        /// <summary>
        /// The three icons share size 32 and one colour; the image sizes below are identical to
        /// those of the other editions.
        /// </summary>
        public Icon UniversalIcon { get { return PlaceholderImages.BlankIcon(32, Color.SeaGreen); } }
        public Icon ServiceSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.SeaGreen); } }
        public Icon UserSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.SeaGreen); } }
        public Image OemLogo { get { return PlaceholderImages.Blank(182, 62); } }
        public Image SplashScreenIamge { get { return PlaceholderImages.Blank(567, 391); } }
        public Image AboutScreenIamge { get { return PlaceholderImages.Blank(260, 421); } }
    }
}
