/*
 * Thin subclasses of standard WinForms controls whose constructors only apply the shared
 * JalvalioControlCommon font and colours, so a form takes on the scheme by using these types in
 * place of the base ones. Anything set after construction, by code or by a designer, overrides
 * these defaults.
 */
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Flat button in the scheme; callers set the border colour through FlatAppearance.
    /// </summary>
    public class JalvalioButton : Button
    {
        public JalvalioButton()
        {
            // FlatAppearance settings take effect only with FlatStyle.Flat.
            FlatStyle = FlatStyle.Flat;
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BackColor;
            ForeColor = JalvalioControlCommon.ForeColor;
        }
    }

    /// <summary>
    /// No BackColor is set, so the check box shows its parent's background.
    /// </summary>
    public class JalvalioCheckBox : CheckBox
    {
        public JalvalioCheckBox()
        {
            Font = JalvalioControlCommon.FontSmall;
            ForeColor = JalvalioControlCommon.ForeColor;
        }
    }

    public class JalvalioNumericUpDown : NumericUpDown
    {
        public JalvalioNumericUpDown()
        {
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BackColorContent;
            ForeColor = JalvalioControlCommon.ForeColor;
        }
    }

    public class JalvalioLinkLabel : LinkLabel
    {
        public JalvalioLinkLabel()
        {
            Font = JalvalioControlCommon.FontSmall;
            LinkColor = JalvalioControlCommon.ForeColor;
            // Links show in the normal text colour and turn ErrorColor while they are being
            // clicked.
            ActiveLinkColor = JalvalioControlCommon.ErrorColor;
        }
    }

    public class JalvalioFlowLayoutPanel : FlowLayoutPanel
    {
        public JalvalioFlowLayoutPanel()
        {
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BackColorContent;
            ForeColor = JalvalioControlCommon.ForeColor;
        }
    }

    /// <summary>
    /// Base of the energy manager controls: the scheme's font and colours on a user control.
    /// </summary>
    public class JalvalioUserControl : UserControl
    {
        /// <summary>
        /// Unlike JalvalioButton, content-area controls such as this one use BackColorContent.
        /// </summary>
        public JalvalioUserControl()
        {
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BackColorContent;
            ForeColor = JalvalioControlCommon.ForeColor;
        }
    }

    /// <summary>
    /// The JalvalioLabel constructor runs first, so this class keeps whatever that constructor sets
    /// except the font. The same holds for JalvalioLabelMedium.
    /// </summary>
    public class JalvalioLabelBig : JalvalioLabel
    {
        public JalvalioLabelBig()
        {
            Font = JalvalioControlCommon.FontBig;
        }
    }

    public class JalvalioLabelMedium : JalvalioLabel
    {
        public JalvalioLabelMedium()
        {
            Font = JalvalioControlCommon.FontMedium;
        }
    }
}
