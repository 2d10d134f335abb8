/*
 * A group box that takes the theme font, flat style and content background in its constructor and
 * switches only its text colour when Enabled changes. Text doubles every ampersand on set, so a
 * title shows '&' literally instead of marking a mnemonic.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioGroupBox: GroupBox
    {
        private IContainer components = null;

        public JalvalioGroupBox()
        {
            InitializeComponent();
            Font = JalvalioControlCommon.FontSmall;
            FlatStyle = FlatStyle.Flat;
            BackColor = JalvalioControlCommon.BackColorContent;
            ForeColor = JalvalioControlCommon.ForeColor;
        }

        /// <summary>
        /// Setting "A&amp;B" stores "A&amp;&amp;B", and the getter returns that stored form, not
        /// the value given; a null value throws from Replace.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value.Replace("&", "&&"); }
        }

        /// <summary>
        /// Hidden from designer serialization and settable only within this assembly, so form code
        /// neither records nor overwrites the theme set in the constructor.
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

        /// <summary>
        /// BackColor stays BackColorContent in both states; only ForeColor follows Enabled.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled)
            {
                ForeColor = JalvalioControlCommon.ForeColor;
            }
            else
            {
                ForeColor = JalvalioControlCommon.ForeColorDisabled;
            }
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
