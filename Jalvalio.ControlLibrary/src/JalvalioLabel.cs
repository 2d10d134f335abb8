/*
 * A transparent label in the theme font whose text colour follows Enabled, set in the constructor
 * and again on each change. Text escapes ampersands on set and unescapes them on get, so callers
 * work with the plain text while the base Label shows '&' literally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioLabel: Label
    {
        private IContainer components = null;

        public JalvalioLabel()
        {
            InitializeComponent();            
            Font = JalvalioControlCommon.FontSmall;
            FlatStyle = FlatStyle.Flat;
            // Transparent, so the parent's background shows behind the text.
            BackColor = Color.Transparent;
            ForeColor = Enabled ? JalvalioControlCommon.ForeColor : JalvalioControlCommon.ForeColorDisabled;
        }

        /// <summary>
        /// Round trip: setting "A&amp;B" stores "A&amp;&amp;B" and reads back "A&amp;B"; setting
        /// "A&amp;&amp;B" stores "A&amp;&amp;&amp;&amp;B" and reads back "A&amp;&amp;B". A null
        /// value throws from Replace.
        /// </summary>
        public new string Text
        {
            get { return base.Text.Replace("&&", "&"); }
            set { base.Text = value.Replace("&", "&&"); }
        }

        /// <summary>
        /// Designer-hidden with an internal setter, so the constructor's theme values are the only
        /// ones applied from outside code paths through this type.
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

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ForeColor = Enabled ? JalvalioControlCommon.ForeColor : JalvalioControlCommon.ForeColorDisabled;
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
