/*
 * User control showing an image beside a read-only multiline text inside nested group boxes; both
 * captions, the text and the image are settable from outside. Assigning the text also grows the
 * control vertically when the text would not fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
	public class JalvalioInverterInfoBox : UserControl
	{
		private JalvalioGroupBoxMedium GroupBox_Inverter;
		private JalvalioGroupBox GroupBox_Info;
		private PictureBox pictureBox_Invterter;
		private JalvalioTextBox TextBox_Info;

		public string GroupBox_Inverter_Text {
			get { return GroupBox_Inverter.Text; }
			set { GroupBox_Inverter.Text = value; }
		}

		public string GroupBox_Info_Text {
			get { return GroupBox_Info.Text; }
			set { GroupBox_Info.Text = value; }
		}

		public string TextBox_Info_Text {
			get { return TextBox_Info.Text; }
			// TrimEnd with an empty array strips trailing white space before the height check
			// runs.
			set { TextBox_Info.Text = value.TrimEnd(new char[] { }); ResizeTextboxIfRequired(); }
		}

		/// <summary>
		/// Sets the inverter-image
		/// </summary>
		public Image Image { set { pictureBox_Invterter.Image = value; } }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor for the Inverter box
		/// </summary>
		public JalvalioInverterInfoBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// If the resolution is increased the text will be hidden
		/// therefore the text control have to be enlarged until the
		/// text fits into it.
		/// </summary>
		private void ResizeTextboxIfRequired()
		{
			// Measures the text with a graphics object from a 1 × 1 bitmap and no width limit, so
			// only explicit line breaks add height. HeightDelta is the space around the text box:
			// at the default 250 and 198 that is 52, so text 300 high makes the control 352 and
			// the box 300. The control only ever grows.
			Bitmap objBitmap = new Bitmap(1, 1);
			Graphics objGraphics = Graphics.FromImage(objBitmap);

			// Title
			int TextHeight = (int)(objGraphics.MeasureString(TextBox_Info.Text, TextBox_Info.Font).Height);
			int HeightDelta = this.Height - TextBox_Info.Height;

			//if the required space is more than the current height
			if (this.Height < TextHeight + HeightDelta) {
				this.Height = TextHeight + HeightDelta;

				TextBox_Info.Height = TextHeight;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.GroupBox_Inverter = new Jalvalio.ControlLibrary.JalvalioGroupBoxMedium();
			this.GroupBox_Info = new Jalvalio.ControlLibrary.JalvalioGroupBox();
			this.TextBox_Info = new Jalvalio.ControlLibrary.JalvalioTextBox();
			this.pictureBox_Invterter = new System.Windows.Forms.PictureBox();
			this.GroupBox_Inverter.SuspendLayout();
			this.GroupBox_Info.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Invterter)).BeginInit();
			this.SuspendLayout();
			// 
			// GroupBox_Inverter
			// 
			this.GroupBox_Inverter.Controls.Add(this.GroupBox_Info);
			this.GroupBox_Inverter.Controls.Add(this.pictureBox_Invterter);
			this.GroupBox_Inverter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GroupBox_Inverter.Location = new System.Drawing.Point(0, 0);
			this.GroupBox_Inverter.Name = "GroupBox_Inverter";
			this.GroupBox_Inverter.Size = new System.Drawing.Size(320, 250);
			this.GroupBox_Inverter.TabIndex = 0;
			this.GroupBox_Inverter.TabStop = false;
			this.GroupBox_Inverter.Text = "Inverter";
			// 
			// GroupBox_Info
			// 
			this.GroupBox_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GroupBox_Info.Controls.Add(this.TextBox_Info);
			this.GroupBox_Info.Location = new System.Drawing.Point(117, 20);
			this.GroupBox_Info.Name = "GroupBox_Info";
			this.GroupBox_Info.Size = new System.Drawing.Size(197, 224);
			this.GroupBox_Info.TabIndex = 1;
			this.GroupBox_Info.TabStop = false;
			this.GroupBox_Info.Text = "Info";
			// 
			// TextBox_Info
			// 
			this.TextBox_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TextBox_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TextBox_Info.Location = new System.Drawing.Point(6, 20);
			this.TextBox_Info.Multiline = true;
			this.TextBox_Info.Name = "TextBox_Info";
			this.TextBox_Info.ReadOnly = true;
			this.TextBox_Info.Size = new System.Drawing.Size(185, 198);
			this.TextBox_Info.TabIndex = 0;
			// 
			// pictureBox_Invterter
			// 
			this.pictureBox_Invterter.Location = new System.Drawing.Point(6, 27);
			this.pictureBox_Invterter.Name = "pictureBox_Invterter";
			this.pictureBox_Invterter.Size = new System.Drawing.Size(105, 184);
			this.pictureBox_Invterter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_Invterter.TabIndex = 0;
			this.pictureBox_Invterter.TabStop = false;
			// 
			// JalvalioInverterInfoBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GroupBox_Inverter);
			this.Name = "JalvalioInverterInfoBox";
			this.Size = new System.Drawing.Size(320, 250);
			this.GroupBox_Inverter.ResumeLayout(false);
			this.GroupBox_Info.ResumeLayout(false);
			this.GroupBox_Info.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Invterter)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
