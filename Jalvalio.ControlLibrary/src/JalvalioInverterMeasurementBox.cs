/*
 * Shows an inverter picture beside a group box with three text columns, all built in code inside
 * one group box docked to fill the control. Each of the three text setters calls ResizeIfRequired,
 * which measures every column and grows the control when the text needs more height. Setting the
 * image or the captions never resizes anything. The anchors chain the labels to the control's
 * edges, so the labels stretch as the control grows and the gap between their height and the
 * control's height stays the same.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Picture of the inverter next to its measurements in three columns (names, values, units).
    /// Like JalvalioInverterInfoBox, the control grows in height to fit the text.
    /// </summary>
    public class JalvalioInverterMeasurementBox : UserControl
    {
        private JalvalioGroupBoxMedium GroupBox_Inverter;
        private JalvalioGroupBox GroupBox_Info;
        private PictureBox pictureBox_Inverter;
        private JalvalioLabel Label_Names;
        private JalvalioLabel Label_Values;
        private JalvalioLabel Label_Units;

        public string GroupBox_Inverter_Text { set { GroupBox_Inverter.Text = value; } }

        public string GroupBox_Info_Text { set { GroupBox_Info.Text = value; } }

        public Image Image { set { pictureBox_Inverter.Image = value; } }

        public string Text_MeasurementNames { set { Label_Names.Text = value; ResizeIfRequired(); } }

        public string Text_MeasurementValues { set { Label_Values.Text = value; ResizeIfRequired(); } }

        public string Text_MeasurementUnits { set { Label_Units.Text = value; ResizeIfRequired(); } }

        public JalvalioInverterMeasurementBox()
        {
            GroupBox_Inverter = new JalvalioGroupBoxMedium { Dock = DockStyle.Fill, Text = "Inverter" };
            GroupBox_Info = new JalvalioGroupBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(117, 20),
                Size = new Size(197, 224),
                Text = "Info"
            };
            pictureBox_Inverter = new PictureBox { Location = new Point(6, 27), Size = new Size(105, 184), SizeMode = PictureBoxSizeMode.Zoom };
            Label_Names = new JalvalioLabel { Location = new Point(6, 20), Size = new Size(95, 198), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left };
            // Values are right-aligned in the middle column so that their ends line up against the
            // units column, which starts at x 161 where this one ends.
            Label_Values = new JalvalioLabel { Location = new Point(101, 20), Size = new Size(60, 198), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left, TextAlign = ContentAlignment.TopRight };
            Label_Units = new JalvalioLabel { Location = new Point(161, 20), Size = new Size(30, 198), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left };
            GroupBox_Info.Controls.AddRange(new Control[] { Label_Names, Label_Values, Label_Units });
            GroupBox_Inverter.Controls.Add(GroupBox_Info);
            GroupBox_Inverter.Controls.Add(pictureBox_Inverter);
            Controls.Add(GroupBox_Inverter);
            Size = new Size(320, 250);
        }

        /// <summary>
        /// The tallest column decides the height the control needs.
        /// </summary>
        private void ResizeIfRequired()
        {
            // The 1 by 1 bitmap only supplies a Graphics for MeasureString; nothing is drawn on
            // it.
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                int textHeight = 0;
                foreach (JalvalioLabel label in new[] { Label_Names, Label_Values, Label_Units })
                    textHeight = System.Math.Max(textHeight, (int)graphics.MeasureString(label.Text, label.Font).Height + 4);
                // heightDelta is the room outside the labels. Example: a Height of 250 with labels
                // 198 tall gives 52, and a tallest column measuring 300 gives 304, so Height
                // becomes 356. The control only grows and never shrinks when the text gets
                // shorter.
                int heightDelta = Height - Label_Names.Height;
                if (Height < textHeight + heightDelta)
                    Height = textHeight + heightDelta;
            }
        }
    }
}
