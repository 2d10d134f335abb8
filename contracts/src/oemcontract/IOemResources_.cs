/*
 * Holds settable branding graphics: the program icon, SlashScreenImage and the company logo.
 */
using System.Drawing;

namespace contracts.oemcontract
{
    public interface IOemResources_
    {
        Icon ProgramIcon { get; set; }
        Image SlashScreenImage { get; set; }
        Image CompanyLogo { get; set; }
    }
}
