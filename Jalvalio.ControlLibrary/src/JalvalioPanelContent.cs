using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// This class provides panels to be used in <code>TabPage</code>s within <code>JalvalioTabControl</code>s.
    /// It is made to provide the common look of the control and help to avoid repetition.
    /// </summary>
    public class JalvalioPanelContent : System.Windows.Forms.Panel
    {
        protected override void InitLayout()
        {
            base.InitLayout();

            // Reapplied on each InitLayout, replacing earlier font and colour values.
            this.Font = JalvalioControlCommon.FontSmall;
            this.BackColor = JalvalioControlCommon.BackColorContent;
            this.ForeColor = JalvalioControlCommon.ForeColor;
        }

        // The properties below are handy for not repeating the same statements in all controls
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            // Only this assembly can assign through this type; code that casts to Control still
            // reaches the base setter.
            internal set { base.Font = value; }
        }

        /// <summary>
        /// Hidden stops the designer saving these, so values always come from
        /// JalvalioControlCommon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            internal set { base.BackColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            internal set { base.ForeColor = value; }
        }
    }
}
