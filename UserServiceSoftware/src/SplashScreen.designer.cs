using System.ComponentModel;

using Jalvalio.ControlLibrary;

// ReSharper disable LocalizableElement

namespace UserServiceSoftware.View
{
    partial class SplashScreen
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private JalvalioLabel labelVersion;
        private JalvalioLabelBig labelCompanyProduct;
        private JalvalioLabelMedium labelProductName;
        private JalvalioPanelSplashScreen jalvalioPanel3;
        private JalvalioPanelSplashScreen jalvalioPanel2;
        private JalvalioPanelSplashScreen jalvalioPanel1;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.labelVersion = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.labelCompanyProduct = new Jalvalio.ControlLibrary.JalvalioLabelBig();
            this.labelProductName = new Jalvalio.ControlLibrary.JalvalioLabelMedium();
            this.jalvalioPanel3 = new Jalvalio.ControlLibrary.JalvalioPanelSplashScreen();
            this.jalvalioPanel2 = new Jalvalio.ControlLibrary.JalvalioPanelSplashScreen();
            this.jalvalioPanel1 = new Jalvalio.ControlLibrary.JalvalioPanelSplashScreen();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.jalvalioPanel3.SuspendLayout();
            this.jalvalioPanel2.SuspendLayout();
            this.jalvalioPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(7, 7);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(567, 391);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            // 
            // labelVersion
            // 
            this.labelVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelVersion.Location = new System.Drawing.Point(19, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(131, 29);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCompanyProduct
            // 
            this.labelCompanyProduct.Location = new System.Drawing.Point(-11, 0);
            this.labelCompanyProduct.Name = "labelCompanyProduct";
            this.labelCompanyProduct.Size = new System.Drawing.Size(204, 32);
            this.labelCompanyProduct.TabIndex = 0;
            this.labelCompanyProduct.Text = "Sunplug - Play";
            this.labelCompanyProduct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelProductName
            // 
            this.labelProductName.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelProductName.Location = new System.Drawing.Point(3, 0);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(172, 35);
            this.labelProductName.TabIndex = 0;
            this.labelProductName.Text = "User";
            this.labelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // jalvalioPanel3
            // 
            this.jalvalioPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jalvalioPanel3.Controls.Add(this.labelVersion);
            this.jalvalioPanel3.Location = new System.Drawing.Point(419, 148);
            this.jalvalioPanel3.Name = "jalvalioPanel3";
            this.jalvalioPanel3.Size = new System.Drawing.Size(150, 29);
            this.jalvalioPanel3.TabIndex = 4;
            // 
            // jalvalioPanel2
            // 
            this.jalvalioPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jalvalioPanel2.Controls.Add(this.labelProductName);
            this.jalvalioPanel2.Location = new System.Drawing.Point(395, 118);
            this.jalvalioPanel2.Name = "jalvalioPanel2";
            this.jalvalioPanel2.Size = new System.Drawing.Size(175, 35);
            this.jalvalioPanel2.TabIndex = 3;
            // 
            // jalvalioPanel1
            // 
            this.jalvalioPanel1.Controls.Add(this.labelCompanyProduct);
            this.jalvalioPanel1.Location = new System.Drawing.Point(385, 79);
            this.jalvalioPanel1.Name = "jalvalioPanel1";
            this.jalvalioPanel1.Size = new System.Drawing.Size(185, 36);
            this.jalvalioPanel1.TabIndex = 2;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(580, 405);
            this.Controls.Add(this.jalvalioPanel3);
            this.Controls.Add(this.jalvalioPanel2);
            this.Controls.Add(this.jalvalioPanel1);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SplashScreen";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.jalvalioPanel3.ResumeLayout(false);
            this.jalvalioPanel2.ResumeLayout(false);
            this.jalvalioPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox;
    }
}
