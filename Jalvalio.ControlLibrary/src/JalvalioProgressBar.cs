/*
 * Progress bar that paints its own border, fill and centred percentage text, but uses the native
 * animated marquee while Value is 0 and MarqueeMode is on. The Value setter switches between the
 * two by toggling UserPaint and Style. Painting then happens in OnPaintBackground, OnPaint and on
 * each WM_PAINT in WndProc, all computing the fill from the same fraction of Minimum to Maximum.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
	public class JalvalioProgressBar : ProgressBar
	{
		private bool showProgress = true;

		private System.ComponentModel.IContainer components = null;

		public bool MarqueeMode { get; set; }

		public new int Value
		{
			get {
				return base.Value;
			}

			set {
				base.Value = value;

				if (value == 0 && MarqueeMode) {
					// Disable OnPaint
					SetStyle(ControlStyles.UserPaint, false);

					// Set the style to something that is 'animated' (not None, not Blocks)
					Style = ProgressBarStyle.Marquee;
				} else {
					// Re-enable OnPaint
					SetStyle(ControlStyles.UserPaint, true);

					// Back to blocks
					Style = ProgressBarStyle.Blocks;
				}
			}
		}

		public JalvalioProgressBar()
		{
			InitializeComponent();

			// MarqueeMode is on by default, but the style changes only when Value is next assigned
			// through this class.
			MarqueeMode = true;
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (Style != ProgressBarStyle.Marquee) {
				//Draw border
				DrawBorder(pevent.Graphics);

				//Draw backgorund rect
				DrawRemainingBackgroundRect(pevent.Graphics);

				//Draw string
				DrawString(pevent.Graphics, ProgressText);
			} else {
				// Call the base class
				base.OnPaintBackground(pevent);
			}
		}

		/// <summary>
		/// The text is drawn both before and after the fill; the second pass keeps it on top of the
		/// fill colour.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (Style != ProgressBarStyle.Marquee) {
				//Draw string 
				DrawString(e.Graphics, ProgressText);

				//Draw progressbar
				DrawProgressRect(e.Graphics);
				
				//Draw string
				DrawString(e.Graphics, ProgressText);
			} else {
				// Call the base class OnPaint.
				base.OnPaint(e);
			}
		}

		const int WM_PAINT = 0xF;

		/// <summary>
		/// Draws the fill and text directly onto the window before the message reaches the default
		/// window procedure. This runs in every style, marquee included.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg) {
				case WM_PAINT:
					using (Graphics g = Graphics.FromHwnd(Handle)) {
						//Draw progressbar
						DrawProgressRect(g);

						//Draw string
						DrawString(g, ProgressText);

					}
					break;
			}

			//Call the default window proc to take over from here.
			base.WndProc(ref m);
		}

		/// <summary>
		/// Shows the fraction of the range with the percent format, which multiplies by 100: Value
		/// 30 in 0 to 200 gives 0.15, shown as "15.00 %". When Maximum equals Minimum the float
		/// division by zero gives NaN.
		/// </summary>
		private string ProgressText
		{
			get {
				float small = (float)(Value - Minimum);
				float large = (float)(Maximum - Minimum);
				float per = small / large;
				return per.ToString("0.00 %");
			}
		}

		/// <summary>
		/// Centres the text using a size measured with FontSmall but draws it with the control's
		/// Font, so centring is exact only when the two fonts match.
		/// </summary>
		private void DrawString(Graphics graphics, string Text)
		{
			if (showProgress) {			
				SizeF SizesString = graphics.MeasureString(Text, JalvalioControlCommon.FontSmall);
				SolidBrush s = new SolidBrush(JalvalioControlCommon.ErrorColor);
				graphics.DrawString(Text, Font, s, Width / 2 - SizesString.Width / 2, Height / 2 - SizesString.Height / 2);
			}
		}

		public bool ShowProgress
		{
			get { return showProgress; }
			set { showProgress = value; }
		}

		private void DrawBorder(Graphics graphics)
		{
			Pen p = new Pen(JalvalioControlCommon.ForeColor, 1);
			//Top			
			graphics.DrawLine(p, new Point(ClientRectangle.Left, ClientRectangle.Top), new Point(ClientRectangle.Width - 1, ClientRectangle.Top));
			//Left
			graphics.DrawLine(p, new Point(ClientRectangle.Left, ClientRectangle.Top), new Point(ClientRectangle.Left, ClientRectangle.Height - 1));
			//Bottom
			graphics.DrawLine(p, new Point(ClientRectangle.Left, ClientRectangle.Height - 1), new Point(ClientRectangle.Width - 1, ClientRectangle.Height - 1));
			//Right
			graphics.DrawLine(p, new Point(ClientRectangle.Width - 1, ClientRectangle.Top), new Point(ClientRectangle.Width - 1, ClientRectangle.Height - 1));
		}

		/// <summary>
		/// Fills from one pixel inside the border. At 102 wide the inner width is 100, so 15 %
		/// fills 15 pixels starting at x 1.
		/// </summary>
		private void DrawProgressRect(Graphics graphics)
		{
			//Select in progress colour
			SolidBrush s = new SolidBrush(JalvalioControlCommon.BackColorHighlight2);

			//calculate progress
			float small = (float)(Value - Minimum);
			float large = (float)(Maximum - Minimum);
			float per = small / large;

			//generate progress indicator bound
			Rectangle r = new Rectangle(ClientRectangle.X+1, ClientRectangle.Y +1, ClientRectangle.Width-2, ClientRectangle.Height-2);
			r.Width = (int)(r.Width * per);

			graphics.FillRectangle(s, r);
		}

		private void DrawRemainingBackgroundRect(Graphics graphics)
		{
			//calculate progress
			float small = (float)(Value - Minimum);
			float large = (float)(Maximum - Minimum);
			float per = small / large;

			// Starts the background where the fill ends. At 102 wide and 15 %, 15 becomes 14 and
			// NotCompleted is 88, so the rectangle starts at x 15 with width 86 and stops before
			// the right border at x 101. At 0 % there is no step back and the whole interior is
			// cleared.
			int AlreadyCompleted = (int)(this.ClientRectangle.Width * per);

			if(AlreadyCompleted != 0)
				AlreadyCompleted--;

			int NotCompleted = this.ClientRectangle.Width - AlreadyCompleted;

			//Select background colour
			SolidBrush s = new SolidBrush(JalvalioControlCommon.BackColor);

			//generate remaining background bound
			Rectangle r = new Rectangle(AlreadyCompleted+1, 1, NotCompleted-2, ClientRectangle.Height-2);

			graphics.FillRectangle(s, r);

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
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
	}
}
