using Jalvalio.ControlLibrary;

using UserServiceSoftware.OemBranding;

namespace UserServiceSoftware.View
{
    partial class JalvalioAboutBox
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
            this.textBoxDisclaimer = new Jalvalio.ControlLibrary.JalvalioTextBox();
            this.okButton = new Jalvalio.ControlLibrary.JalvalioButton();
            this.linkLabel = new Jalvalio.ControlLibrary.JalvalioLinkLabel();
            this.labelCompanyName = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.labelVersion = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.labelCopyright = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.labelProductName = new Jalvalio.ControlLibrary.JalvalioLabelBig();
            this.companyPicture = new System.Windows.Forms.PictureBox();
            this.jalvalioDialogFormContent1 = new Jalvalio.ControlLibrary.JalvalioDialogFormContent();
            ((System.ComponentModel.ISupportInitialize)(this.companyPicture)).BeginInit();
            this.jalvalioDialogFormContent1.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxDisclaimer
            // 
            this.textBoxDisclaimer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDisclaimer.Location = new System.Drawing.Point(266, 100);
            this.textBoxDisclaimer.Multiline = true;
            this.textBoxDisclaimer.Name = "textBoxDisclaimer";
            this.textBoxDisclaimer.Size = new System.Drawing.Size(509, 280);
            this.textBoxDisclaimer.TabIndex = 6;
            this.textBoxDisclaimer.TabStop = false;
            this.textBoxDisclaimer.Text = "Disclaimer-Text";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(663, 386);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(112, 27);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // linkLabel
            // 
            this.linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel.Location = new System.Drawing.Point(268, 392);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(389, 23);
            this.linkLabel.TabIndex = 0;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "www.vendor.example";
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.Location = new System.Drawing.Point(268, 74);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(252, 23);
            this.labelCompanyName.TabIndex = 1;
            this.labelCompanyName.Text = "CompanyName";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(268, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(252, 18);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.Text = "Version";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(268, 54);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(252, 21);
            this.labelCopyright.TabIndex = 3;
            this.labelCopyright.Text = "Copyright 2014";
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new System.Drawing.Point(266, 2);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(254, 34);
            this.labelProductName.TabIndex = 4;
            this.labelProductName.Text = "ProductName with gy";
            // 
            // companyPicture
            // 
            this.companyPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.companyPicture.Location = new System.Drawing.Point(0, 0);
            this.companyPicture.Name = "companyPicture";
            this.companyPicture.Size = new System.Drawing.Size(260, 421);
            this.companyPicture.TabIndex = 5;
            this.companyPicture.TabStop = false;
            // 
            // jalvalioDialogFormContent1
            // 
            this.jalvalioDialogFormContent1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jalvalioDialogFormContent1.Location = new System.Drawing.Point(0, 0);
            // 
            // jalvalioDialogFormContent1.MainPanel
            // 
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.linkLabel);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.companyPicture);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.labelCompanyName);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.labelVersion);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.textBoxDisclaimer);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.okButton);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.labelCopyright);
            this.jalvalioDialogFormContent1.MainPanel.Controls.Add(this.labelProductName);
            this.jalvalioDialogFormContent1.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jalvalioDialogFormContent1.MainPanel.Location = new System.Drawing.Point(8, 8);
            this.jalvalioDialogFormContent1.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.jalvalioDialogFormContent1.MainPanel.Name = "MainPanel";
            this.jalvalioDialogFormContent1.MainPanel.Size = new System.Drawing.Size(782, 421);
            this.jalvalioDialogFormContent1.MainPanel.TabIndex = 0;
            this.jalvalioDialogFormContent1.Name = "jalvalioDialogFormContent1";
            this.jalvalioDialogFormContent1.Size = new System.Drawing.Size(798, 437);
            this.jalvalioDialogFormContent1.TabIndex = 8;
            // 
            // JalvalioAboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 437);
            this.Controls.Add(this.jalvalioDialogFormContent1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(814, 475);
            this.Name = "JalvalioAboutBox";
            this.ShowIcon = false;
            this.Text = "Disclaimer";
            ((System.ComponentModel.ISupportInitialize)(this.companyPicture)).EndInit();
            this.jalvalioDialogFormContent1.MainPanel.ResumeLayout(false);
            this.jalvalioDialogFormContent1.MainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private JalvalioTextBox textBoxDisclaimer;
        private JalvalioButton okButton;
        private System.Windows.Forms.PictureBox companyPicture;
        private JalvalioLabel labelCompanyName;
        private JalvalioLabel labelVersion;
        private JalvalioLabel labelCopyright;
        private JalvalioLabelBig labelProductName;
        private JalvalioLinkLabel linkLabel;
        private JalvalioDialogFormContent jalvalioDialogFormContent1;
    }
}
