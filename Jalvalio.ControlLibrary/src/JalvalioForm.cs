/*
 * Themed base form: InitializeComponent applies resources, a white back colour and TopMost, then
 * the constructor overrides the font and colours with theme values, so the theme wins.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public class JalvalioForm: Form
    {
        private IContainer components = null;

        public JalvalioForm()
        {
            InitializeComponent();            
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BorderColor;
            ForeColor = JalvalioControlCommon.ForeColor;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalvalioForm));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "JalvalioForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
