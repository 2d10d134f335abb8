using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// 'ColorDialog' derive class 'JalvalioColorDialog' initializes 'CustomColors' fields of the dialog box with "JalvalioColorPalette.Palette" colors.
    /// </summary>
    public class JalvalioColorDialog : ColorDialog
    {
        public JalvalioColorDialog()
        {
            // CustomColors takes Win32 color integers, so each palette color is converted first;
            // ToWin32 drops the alpha channel.
            CustomColors = JalvalioColorPalette.Palette.Select(c => ColorTranslator.ToWin32(c)).ToArray<int>();
        }
    }
}
