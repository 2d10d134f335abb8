/*
 * A radio button styled in InitLayout with the theme font, flat style, content background and text
 * colour. Unlike the label and group box, its ForeColor is set once and does not follow later
 * changes to Enabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioRadioButton: RadioButton
    {
        private IContainer components = null;

        public JalvalioRadioButton()
        {
            // Only the designer scaffold runs here; the theme waits for InitLayout.
            InitializeComponent();
        }

        /// <summary>
        /// Applied when the button is added to a container; the back colour matches
        /// JalvalioGroupBox so the button blends into it.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            Font = JalvalioControlCommon.FontSmall;
            FlatStyle = FlatStyle.Flat;
            BackColor = JalvalioControlCommon.BackColorContent;
            ForeColor = JalvalioControlCommon.ForeColor;
        }

        /// <summary>
        /// Each shadow property reads the base value but can be set only from this assembly, and
        /// the designer does not serialize it, so forms cannot persist their own font or colours.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            internal set { base.Font = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            internal set { base.FlatStyle = value; }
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ResumeLayout(false) resumes layout without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
