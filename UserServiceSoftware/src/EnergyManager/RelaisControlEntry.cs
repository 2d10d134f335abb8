/*
 * Shows one EMRelaisControlEntry as a single row: an activation checkbox plus four relay
 * checkboxes. Assigning Datasource binds their Checked states to the entry's Enabled and Relais1
 * to Relais4 properties. The relay boxes only display their values, while the activation box can
 * be edited. Its CheckedChanged handler also writes the new state straight back to the entry.
 */
using System;
using contracts.contracts.energyManager;
using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.EnergyManager
{
    public class RelaisControlEntry : JalvalioUserControl
    {
        private EMRelaisControlEntry datasource;

        private JalvalioCheckBox checkBox_Activated;
        private JalvalioCheckBox checkBox_Relais1;
        private JalvalioCheckBox checkBox_Relais2;
        private JalvalioCheckBox checkBox_Relais3;
        private JalvalioCheckBox checkBox_Relais4;

        public Object Datasource
        {
            get { return datasource; }
            set
            {
                // Any other type, including null, is ignored without error, and the previous entry
                // stays in place.
                if (value is EMRelaisControlEntry)
                {
                    datasource = value as EMRelaisControlEntry;

                    // Each binding links a checkbox's Checked to the named entry property, with
                    // formatting enabled so the bound value is converted for display.
                    checkBox_Relais1.DataBindings.Add("Checked", datasource, "Relais1", true);
                    checkBox_Relais2.DataBindings.Add("Checked", datasource, "Relais2", true);
                    checkBox_Relais3.DataBindings.Add("Checked", datasource, "Relais3", true);
                    checkBox_Relais4.DataBindings.Add("Checked", datasource, "Relais4", true);

                    checkBox_Activated.DataBindings.Add("Checked", datasource, "Enabled", true);
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        public RelaisControlEntry()
        {
            InitializeComponent();

            // The relay boxes are made read-only here. They still reflect the bound states, but
            // the user cannot click them.
            checkBox_Relais1.Enabled = checkBox_Relais2.Enabled = checkBox_Relais3.Enabled = checkBox_Relais4.Enabled = false;

            checkBox_Activated.CheckedChanged += checkBox_Activated_CheckedChanged;
        }

        private void checkBox_Activated_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the datasource field, so an entry must already be assigned through Datasource
            // before the activation box changes.
            datasource.Enabled = ((sender as System.Windows.Forms.CheckBox).Checked);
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
            this.checkBox_Activated = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.checkBox_Relais1 = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.checkBox_Relais2 = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.checkBox_Relais3 = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.checkBox_Relais4 = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.SuspendLayout();
            // 
            // checkBox_Activated
            // 
            this.checkBox_Activated.AutoSize = true;
            this.checkBox_Activated.Location = new System.Drawing.Point(3, 5);
            this.checkBox_Activated.Name = "checkBox_Activated";
            this.checkBox_Activated.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Activated.TabIndex = 1;
            this.checkBox_Activated.UseVisualStyleBackColor = true;
            this.checkBox_Activated.CheckedChanged += new System.EventHandler(this.checkBox_Activated_CheckedChanged);
            // 
            // checkBox_Relais1
            // 
            this.checkBox_Relais1.AutoSize = true;
            this.checkBox_Relais1.Location = new System.Drawing.Point(108, 5);
            this.checkBox_Relais1.Name = "checkBox_Relais1";
            this.checkBox_Relais1.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Relais1.TabIndex = 2;
            this.checkBox_Relais1.UseVisualStyleBackColor = true;
            // 
            // checkBox_Relais2
            // 
            this.checkBox_Relais2.AutoSize = true;
            this.checkBox_Relais2.Location = new System.Drawing.Point(156, 5);
            this.checkBox_Relais2.Name = "checkBox_Relais2";
            this.checkBox_Relais2.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Relais2.TabIndex = 2;
            this.checkBox_Relais2.UseVisualStyleBackColor = true;
            // 
            // checkBox_Relais3
            // 
            this.checkBox_Relais3.AutoSize = true;
            this.checkBox_Relais3.Location = new System.Drawing.Point(203, 5);
            this.checkBox_Relais3.Name = "checkBox_Relais3";
            this.checkBox_Relais3.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Relais3.TabIndex = 2;
            this.checkBox_Relais3.UseVisualStyleBackColor = true;
            // 
            // checkBox_Relais4
            // 
            this.checkBox_Relais4.AutoSize = true;
            this.checkBox_Relais4.Location = new System.Drawing.Point(250, 5);
            this.checkBox_Relais4.Name = "checkBox_Relais4";
            this.checkBox_Relais4.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Relais4.TabIndex = 2;
            this.checkBox_Relais4.UseVisualStyleBackColor = true;
            // 
            // RelaisControlEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_Relais4);
            this.Controls.Add(this.checkBox_Relais3);
            this.Controls.Add(this.checkBox_Relais2);
            this.Controls.Add(this.checkBox_Relais1);
            this.Controls.Add(this.checkBox_Activated);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "RippleControlEntry";
            this.Size = new System.Drawing.Size(272, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
