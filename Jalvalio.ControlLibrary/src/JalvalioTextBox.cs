using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Text box in the scheme's font and colours. Text is kept as set, so <c>Text +=</c> appends.
    /// </summary>
    public class JalvalioTextBox : TextBox
    {
        public JalvalioTextBox()
        {
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BackColorContent;
            ForeColor = JalvalioControlCommon.ForeColor;
        }
    }
}
