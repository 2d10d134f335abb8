/*
 * Menu item that takes its font and colours from JalvalioControlCommon when built, switches to
 * highlight colours while the pointer is over it, and switches to disabled colours when Enabled
 * turns false. The font and colour properties are declared again so that only this assembly can
 * set them. Each handler calls the base method first and then writes the base values directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioToolStripMenuItem : ToolStripMenuItem
    {
        private System.ComponentModel.IContainer components = null;

        public JalvalioToolStripMenuItem()
        {
            InitializeComponent();

            base.Font = JalvalioControlCommon.FontSmall;
            base.BackColor = JalvalioControlCommon.BackColor;
            base.ForeColor = JalvalioControlCommon.ForeColor;
        }

        /// <summary>
        /// Shadowing with new leaves only an internal setter, so other assemblies can read Font
        /// here but can set it only through a ToolStripMenuItem reference. Hidden keeps the
        /// designer from writing it into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            internal set { base.Font = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            internal set { base.ForeColor = value; }
        }
 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            internal set { base.BackColor = value; }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover pair of colours; OnMouseLeave puts back the normal pair.
            base.BackColor = JalvalioControlCommon.BackColorHighlight;
            base.ForeColor = JalvalioControlCommon.ErrorColor;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            base.BackColor = JalvalioControlCommon.BackColor;
            base.ForeColor = JalvalioControlCommon.ForeColor;
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Each branch sets both colours, so switching state never leaves one colour from the
            // other pair.
            if (Enabled) {
                base.ForeColor = JalvalioControlCommon.ForeColor;
                base.BackColor = JalvalioControlCommon.BackColor;
            }
            else {
                base.ForeColor = JalvalioControlCommon.ForeColorDisabled;
                base.BackColor = JalvalioControlCommon.BackColorDisabled;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

        }
    }
}
