namespace UserServiceSoftware.View.EnergyManager
	{
	partial class SEM_RippleControlControl
		{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Component Designer generated code

		private void InitializeComponent()
			{
			this.itemsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.label_Enabled = new Jalvalio.ControlLibrary.JalvalioLabel();
			this.label_R1 = new Jalvalio.ControlLibrary.JalvalioLabel();
			this.label_R2 = new Jalvalio.ControlLibrary.JalvalioLabel();
			this.label_R3 = new Jalvalio.ControlLibrary.JalvalioLabel();
			this.label_Value = new Jalvalio.ControlLibrary.JalvalioLabel();
			this.label_R4 = new Jalvalio.ControlLibrary.JalvalioLabel();
			this.SuspendLayout();
			// 
			// itemsPanel
			// 
			this.itemsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.itemsPanel.AutoScroll = true;
			this.itemsPanel.Location = new System.Drawing.Point(17, 46);
			this.itemsPanel.Name = "itemsPanel";
			this.itemsPanel.Size = new System.Drawing.Size(727, 438);
			this.itemsPanel.TabIndex = 6;
			this.itemsPanel.WrapContents = false;
			// 
			// label_Enabled
			// 
			this.label_Enabled.AutoSize = true;
			this.label_Enabled.Location = new System.Drawing.Point(22, 19);
			this.label_Enabled.Name = "label_Enabled";
			this.label_Enabled.Size = new System.Drawing.Size(53, 15);
			this.label_Enabled.TabIndex = 7;
			this.label_Enabled.Text = "Enabled";
			this.label_Enabled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_R1
			// 
			this.label_R1.AutoSize = true;
			this.label_R1.Location = new System.Drawing.Point(125, 19);
			this.label_R1.Name = "label_R1";
			this.label_R1.Size = new System.Drawing.Size(22, 15);
			this.label_R1.TabIndex = 7;
			this.label_R1.Text = "K4";
			this.label_R1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_R2
			// 
			this.label_R2.AutoSize = true;
			this.label_R2.Location = new System.Drawing.Point(172, 19);
			this.label_R2.Name = "label_R2";
			this.label_R2.Size = new System.Drawing.Size(22, 15);
			this.label_R2.TabIndex = 7;
			this.label_R2.Text = "K3";
			this.label_R2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_R3
			// 
			this.label_R3.AutoSize = true;
			this.label_R3.Location = new System.Drawing.Point(219, 19);
			this.label_R3.Name = "label_R3";
			this.label_R3.Size = new System.Drawing.Size(22, 15);
			this.label_R3.TabIndex = 7;
			this.label_R3.Text = "K2";
			this.label_R3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_Value
			// 
			this.label_Value.AutoSize = true;
			this.label_Value.Location = new System.Drawing.Point(323, 19);
			this.label_Value.Name = "label_Value";
			this.label_Value.Size = new System.Drawing.Size(54, 15);
			this.label_Value.TabIndex = 7;
			this.label_Value.Text = "Limit [%]";
			this.label_Value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_R4
			// 
			this.label_R4.AutoSize = true;
			this.label_R4.Location = new System.Drawing.Point(266, 19);
			this.label_R4.Name = "label_R4";
			this.label_R4.Size = new System.Drawing.Size(22, 15);
			this.label_R4.TabIndex = 7;
			this.label_R4.Text = "K1";
			this.label_R4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SEM_RippleControlControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label_Value);
			this.Controls.Add(this.label_R4);
			this.Controls.Add(this.label_R3);
			this.Controls.Add(this.label_R2);
			this.Controls.Add(this.label_R1);
			this.Controls.Add(this.label_Enabled);
			this.Controls.Add(this.itemsPanel);
			this.Name = "SEM_RippleControlControl";
			this.Size = new System.Drawing.Size(758, 499);
			this.ResumeLayout(false);
			this.PerformLayout();
			}

		#endregion

		private System.Windows.Forms.FlowLayoutPanel itemsPanel;
		private Jalvalio.ControlLibrary.JalvalioLabel label_Enabled;
		private Jalvalio.ControlLibrary.JalvalioLabel label_R1;
		private Jalvalio.ControlLibrary.JalvalioLabel label_R2;
		private Jalvalio.ControlLibrary.JalvalioLabel label_R3;
		private Jalvalio.ControlLibrary.JalvalioLabel label_Value;
		private Jalvalio.ControlLibrary.JalvalioLabel label_R4;
		}
	}
