namespace UserServiceSoftware.View.SolarProjectView
{
    public partial class SolarProjectManagerEntry
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_ProjectName = new global::Jalvalio.ControlLibrary.JalvalioLabel();
            this.CheckBox_EntrySelected = new global::Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.SuspendLayout();
            // 
            // Label_ProjectName
            // 
            this.Label_ProjectName.Dock = System.Windows.Forms.DockStyle.Left;
            this.Label_ProjectName.Location = new System.Drawing.Point(0, 0);
            this.Label_ProjectName.Name = "Label_ProjectName";
            this.Label_ProjectName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Label_ProjectName.Size = new System.Drawing.Size(379, 32);
            this.Label_ProjectName.TabIndex = 1;
            this.Label_ProjectName.Text = "Name";
            this.Label_ProjectName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label_ProjectName.Click += new System.EventHandler(this.Label_ProjectName_Click);
            // 
            // CheckBox_EntrySelected
            // 
            this.CheckBox_EntrySelected.AutoSize = true;
            this.CheckBox_EntrySelected.Dock = System.Windows.Forms.DockStyle.Right;
            this.CheckBox_EntrySelected.Location = new System.Drawing.Point(379, 0);
            this.CheckBox_EntrySelected.Name = "CheckBox_EntrySelected";
            this.CheckBox_EntrySelected.Padding = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.CheckBox_EntrySelected.Size = new System.Drawing.Size(29, 32);
            this.CheckBox_EntrySelected.TabIndex = 0;
            this.CheckBox_EntrySelected.UseVisualStyleBackColor = false;
            this.CheckBox_EntrySelected.CheckedChanged += new global::System.EventHandler(this.CheckBox_EntrySelected_CheckedChanged);
            // 
            // SolarProjectManagerEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Label_ProjectName);
            this.Controls.Add(this.CheckBox_EntrySelected);
            this.Name = "SolarProjectManagerEntry";
            this.Size = new System.Drawing.Size(408, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
