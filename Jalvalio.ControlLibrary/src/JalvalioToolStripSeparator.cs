/*
 * Separator that applies the shared back colour, fore colour and small font from
 * JalvalioControlCommon when it is built. Unlike the menu item, it keeps the public setters, so
 * callers can change these values later.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public sealed class JalvalioToolStripSeparator : ToolStripSeparator
    {
        private IContainer components = null;

        public JalvalioToolStripSeparator()
        {
            InitializeComponent();
            BackColor = JalvalioControlCommon.BackColor;
            ForeColor = JalvalioControlCommon.ForeColor;
            Font = JalvalioControlCommon.FontSmall;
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
