/*
 * Shows one EMDeratingControlEntry as a single row: an activation checkbox, four read-only relay
 * checkboxes and a numeric up-down for the entry's Value. Assigning Datasource binds all of them
 * to the entry. It then calls the CheckedChanged handler once by hand, so the up-down starts
 * enabled only if the bound Enabled state is checked. Later toggles of the activation box keep the
 * up-down's Enabled state in step with it.
 */
using System;
using contracts.contracts.energyManager;
using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.EnergyManager
{
    public class RippleControlEntry : JalvalioUserControl
    {
        private EMDeratingControlEntry datasource;

        private JalvalioCheckBox checkBox_Activated;
        private JalvalioCheckBox checkBox_Relais1;
        private JalvalioCheckBox checkBox_Relais2;
        private JalvalioCheckBox checkBox_Relais3;
        private JalvalioCheckBox checkBox_Relais4;
        private JalvalioNumericUpDown NumericUpDown_Value;

        public Object Datasource
        {
            get { return datasource; }
            set
            {
                // Other types, including null, are ignored silently and keep the earlier entry.
                if (value is EMDeratingControlEntry)
                {
                    datasource = value as EMDeratingControlEntry;

                    checkBox_Relais1.DataBindings.Add("Checked", datasource, "Relais1", true);
                    checkBox_Relais2.DataBindings.Add("Checked", datasource, "Relais2", true);
                    checkBox_Relais3.DataBindings.Add("Checked", datasource, "Relais3", true);
                    checkBox_Relais4.DataBindings.Add("Checked", datasource, "Relais4", true);

                    checkBox_Activated.DataBindings.Add("Checked", datasource, "Enabled", true);
                    // The up-down's Text, not its Value, is bound. With formatting enabled, the
                    // entry's Value passes through text conversion in both directions.
                    NumericUpDown_Value.DataBindings.Add("Text", datasource, "Value", true);

                    // Syncs the up-down with the newly bound activation state even if no
                    // CheckedChanged event was raised. The handler reads only the checkbox, so
                    // null sender and args do no harm.
                    checkBox_Activated_CheckedChanged(null, null);
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        public RippleControlEntry()
        {
            InitializeComponent();

            // Only the relay boxes are locked. The up-down's enabled state is left to the
            // activation handler.
            checkBox_Relais1.Enabled = checkBox_Relais2.Enabled = checkBox_Relais3.Enabled = checkBox_Relais4.Enabled = false;
        }

        private void checkBox_Activated_CheckedChanged(object sender, EventArgs e)
        {
            // Changes only the up-down's availability. The entry's Enabled flag is updated through
            // the binding, not here.
            NumericUpDown_Value.Enabled = checkBox_Activated.Checked;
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
            this.NumericUpDown_Value = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_Value)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_Activated
            // 
            this.checkBox_Activated.AutoSize = true;
            this.checkBox_Activated.Location = new System.Drawing.Point(3, 5);
            this.checkBox_Activated.Name = "checkBox_Activated";
            this.checkBox_Activated.Size = new System.Drawing.Size(12, 11);
            this.checkBox_Activated.TabIndex = 1;
            this.checkBox_Activated.UseVisualStyleBackColor = false;
            this.checkBox_Activated.CheckedChanged += new System.EventHandler(this.checkBox_Activated_CheckedChanged);
            // 
            // checkBox_Relais1
            // 
            this.checkBox_Relais1.AutoSize = true;
            this.checkBox_Relais1.Location = new System.Drawing.Point(108, 5);
            this.checkBox_Relais1.Name = "checkBox_Relais1";
            this.checkBox_Relais1.Size = new System.Drawing.Size(12, 11);
            this.checkBox_Relais1.TabIndex = 2;
            this.checkBox_Relais1.UseVisualStyleBackColor = false;
            // 
            // checkBox_Relais2
            // 
            this.checkBox_Relais2.AutoSize = true;
            this.checkBox_Relais2.Location = new System.Drawing.Point(156, 5);
            this.checkBox_Relais2.Name = "checkBox_Relais2";
            this.checkBox_Relais2.Size = new System.Drawing.Size(12, 11);
            this.checkBox_Relais2.TabIndex = 2;
            this.checkBox_Relais2.UseVisualStyleBackColor = false;
            // 
            // checkBox_Relais3
            // 
            this.checkBox_Relais3.AutoSize = true;
            this.checkBox_Relais3.Location = new System.Drawing.Point(203, 5);
            this.checkBox_Relais3.Name = "checkBox_Relais3";
            this.checkBox_Relais3.Size = new System.Drawing.Size(12, 11);
            this.checkBox_Relais3.TabIndex = 2;
            this.checkBox_Relais3.UseVisualStyleBackColor = false;
            // 
            // checkBox_Relais4
            // 
            this.checkBox_Relais4.AutoSize = true;
            this.checkBox_Relais4.Location = new System.Drawing.Point(250, 5);
            this.checkBox_Relais4.Name = "checkBox_Relais4";
            this.checkBox_Relais4.Size = new System.Drawing.Size(12, 11);
            this.checkBox_Relais4.TabIndex = 2;
            this.checkBox_Relais4.UseVisualStyleBackColor = false;
            // 
            // NumericUpDown_Value
            // 
            this.NumericUpDown_Value.Location = new System.Drawing.Point(302, 0);
            this.NumericUpDown_Value.Name = "NumericUpDown_Value";
            this.NumericUpDown_Value.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_Value.TabIndex = 3;
            this.NumericUpDown_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // RippleControlEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NumericUpDown_Value);
            this.Controls.Add(this.checkBox_Relais4);
            this.Controls.Add(this.checkBox_Relais3);
            this.Controls.Add(this.checkBox_Relais2);
            this.Controls.Add(this.checkBox_Relais1);
            this.Controls.Add(this.checkBox_Activated);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "RippleControlEntry";
            this.Size = new System.Drawing.Size(425, 27);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_Value)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
