/*
 * A status strip that takes the theme back colour, text colour and font in InitLayout, once it is
 * added to a container, as JalvalioMenuStrip does. The three shadow properties hide these settings
 * from the designer and allow setting only inside this assembly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioStatusStrip: StatusStrip
    {
        private IContainer components = null;

        public JalvalioStatusStrip()
        {
            InitializeComponent();
        }

        protected override void InitLayout()
        {
            base.InitLayout();
            BackColor = JalvalioControlCommon.BackColor;
            ForeColor = JalvalioControlCommon.ForeColor;
            Font = JalvalioControlCommon.FontSmall;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            internal set { base.Font = value; }
        }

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

        /// <summary>
        /// Disposes the designer container when one exists, then the base strip in both disposing
        /// and finalizing calls.
        /// </summary>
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
