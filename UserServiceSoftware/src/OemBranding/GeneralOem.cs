/*
 * Neutral IOemBranding. Company and product share one short name, and every other text is an empty
 * string. Icons are gray, and the images use the same sizes as the edition brandings, so layouts
 * that size themselves from these images stay the same.
 */
using System.Drawing;
using UserServiceSoftware.Properties;

namespace UserServiceSoftware.OemBranding
{
    /// <summary>
    /// Neutral branding without a reseller, used until the edition's branding is chosen.
    /// </summary>
    public class GeneralOem : IOemBranding
    {
        public string Company { get { return "Solar"; } }
        public string CompanyProduct { get { return "Solar"; } }
        /// <summary>
        /// These four texts are empty strings, never null, so callers can show or join them without
        /// null checks.
        /// </summary>
        public string CompanyFullName { get { return string.Empty; } }
        public string AboutCopyright { get { return string.Empty; } }
        public string AboutCompleteMultilineAddress { get { return string.Empty; } }
        public string AboutHomepageAddress { get { return string.Empty; } }

        /// <summary>
        /// Every read calls PlaceholderImages again; nothing is cached here.
        /// </summary>
        public Icon UniversalIcon { get { return PlaceholderImages.BlankIcon(32, Color.Gray); } }
        public Icon ServiceSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.Gray); } }
        public Icon UserSoftwareIcon { get { return PlaceholderImages.BlankIcon(32, Color.Gray); } }
        public Image OemLogo { get { return PlaceholderImages.Blank(182, 62); } }
        public Image SplashScreenIamge { get { return PlaceholderImages.Blank(567, 391); } }
        public Image AboutScreenIamge { get { return PlaceholderImages.Blank(260, 421); } }
    }
}
