/*
 * A vertically stacked menu strip built on JalvalioMenuStrip. The base InitLayout applies the
 * theme, then this one anchors the strip to the top and stacks items vertically with overflow.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioSubMenuStrip: JalvalioMenuStrip
    {
        private IContainer components = null;

        public JalvalioSubMenuStrip()
        {
            InitializeComponent();
        }

        protected override void InitLayout()
        {
            base.InitLayout();
            Anchor = AnchorStyles.Top;
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            Font = JalvalioControlCommon.FontSmall;
        }

        /// <summary>
        /// Shadows JalvalioMenuStrip.Font again, with the same internal setter and hidden
        /// serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Drawing.Font Font
        {
            get { return base.Font; }
            internal set { base.Font = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
