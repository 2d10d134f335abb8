/*
 * Draws a combo box in the library's theme. The constructor turns on user painting and sets the
 * enabled or disabled colours. InitLayout applies the theme font, flat style and colours once the
 * box is placed in a container. OnPaint then draws the border, drop-down arrow and bold selected
 * text itself, reading the colours back through ForeColor and BackColor. OnEnabledChanged keeps
 * those colours in step with Enabled. The shadowing properties are hidden from the designer and
 * settable only inside this assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public sealed class JalvalioComboBox: ComboBox
    {
        private IContainer components = null;

        public JalvalioComboBox()
        {
            InitializeComponent();
            // With UserPaint set, the control raises OnPaint, so the drawing below is what the
            // control shows.
            SetStyle(ControlStyles.UserPaint, true);
            // Runs the colour switch once so the colours match Enabled before any change event
            // occurs; the null arguments go straight to the base handler.
            OnEnabledChanged(null);
        }

        protected override void InitLayout()
        {
            base.InitLayout();
            Font = JalvalioControlCommon.FontSmall;
            FlatStyle = FlatStyle.Flat;
            BackColor = JalvalioControlCommon.BackColorHighlight;
            ForeColor = JalvalioControlCommon.ForeColor;
        }

        /// <summary>
        /// The designer does not write this value into form code, and only this assembly can set
        /// it; a reference typed as ComboBox still reaches the base property, because member hiding
        /// applies only through this type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            internal set { base.Font = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            internal set { base.FlatStyle = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            internal set { base.BackColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            internal set { base.ForeColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override void OnPaint(PaintEventArgs pe)
        {
            Pen borderPen = new Pen(ForeColor, 2);
            SolidBrush aSolidBrush = new SolidBrush(ForeColor);
            Pen backColorPen = new Pen(BackColor, 2);
            // Paints the edge in the back colour first so the border drawn next sits on a known
            // background.
            pe.Graphics.DrawRectangle(backColorPen, ClientRectangle);
            borderPen.DashStyle = Enabled ? DashStyle.Solid : DashStyle.Dot;
            pe.Graphics.DrawRectangle(borderPen, ClientRectangle);
            // A downward arrow 10 px wide and 8 px tall, 5 px from the right edge: for a 120 x 24
            // box the points are (105,8), (115,8) and (110,16).
            Point[] trianglePoints = 
            {
                new Point(ClientRectangle.Width - 10 - 5, ClientRectangle.Height / 2 - 4),
                new Point(ClientRectangle.Width - 5, ClientRectangle.Height /2 - 4 ),
                new Point(ClientRectangle.Width - 5 - 5, ClientRectangle.Height / 2 + 4)
            };
            pe.Graphics.FillPolygon(aSolidBrush, trianglePoints);
            // Text is drawn only when an item is selected, at a fixed 4 px inset from the top-left
            // corner.
            if (SelectedItem != null)
            {
                // Disposed at once: under Mono a bold font left to the finalizer is freed on
                // its thread while the window thread draws, which crashes libgdiplus.
                using (Font boldFont = new Font(Font, FontStyle.Bold))
                    pe.Graphics.DrawString(this.Text, 
                                           boldFont, 
                                           aSolidBrush, 
                                           4, 4);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ForeColor = Enabled ? JalvalioControlCommon.ForeColor : JalvalioControlCommon.ForeColorDisabled;
            BackColor = Enabled ? JalvalioControlCommon.BackColorHighlight : JalvalioControlCommon.BackColorDisabled;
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
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
