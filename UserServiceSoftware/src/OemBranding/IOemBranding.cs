using System.Drawing;

namespace UserServiceSoftware.OemBranding
{
    /// <summary>
    /// Names, addresses, icons and pictures of one reseller (OEM) edition of the program.
    /// </summary>
    public interface IOemBranding
    {
        /// <summary>Company folder name below the user profile.</summary>
        string Company { get; }
        /// <summary>Product name shown in titles; also a folder name.</summary>
        string CompanyProduct { get; }
        string CompanyFullName { get; }
        string AboutCopyright { get; }
        string AboutCompleteMultilineAddress { get; }
        string AboutHomepageAddress { get; }

        Icon UniversalIcon { get; }
        Icon ServiceSoftwareIcon { get; }
        Icon UserSoftwareIcon { get; }
        Image OemLogo { get; }
        Image SplashScreenIamge { get; }
        Image AboutScreenIamge { get; }
    }
}
