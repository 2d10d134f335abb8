/*
 * Lays out one fixed row of 360 by 32 in code with absolute positions: the label runs from x 3 to
 * 183, the swatch from 186 to 226 and the button from 232 to 352. The swatch's BackColor is the
 * only place the chosen colour is kept. The Color property and the button's dialog both read and
 * write it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// One row of the device colour editor: the device's name, a swatch of its colour and a button
    /// that lets the user pick another colour with the JalvalioColorDialog.
    /// </summary>
    public class JalvalioInverterConfigurator : UserControl
    {
        private JalvalioLabel Label_InverterName;
        private Panel Panel_Color;
        private JalvalioButton Button_Color;

        public JalvalioInverterConfigurator()
        {
            BackColor = JalvalioControlCommon.BackColorContent;
            Size = new Size(360, 32);
            Label_InverterName = new JalvalioLabel { Location = new Point(3, 3), Size = new Size(180, 26), TextAlign = ContentAlignment.MiddleLeft };
            Panel_Color = new Panel { Location = new Point(186, 5), Size = new Size(40, 22), BorderStyle = BorderStyle.FixedSingle };
            Button_Color = new JalvalioButton { Location = new Point(232, 3), Size = new Size(120, 26) };
            Button_Color.Click += Button_Color_Click;
            Controls.AddRange(new Control[] { Label_InverterName, Panel_Color, Button_Color });
        }

        public Color Color
        {
            get { return Panel_Color.BackColor; }
            set { Panel_Color.BackColor = value; }
        }

        /// <summary>
        /// Text_Color and InverterName are write-only and pass their text straight to the button
        /// and the label.
        /// </summary>
        public string Text_Color { set { Button_Color.Text = value; } }

        public string InverterName { set { Label_InverterName.Text = value; } }

        private void Button_Color_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour and the swatch changes only on OK, so Cancel
            // leaves it as it was.
            using (JalvalioColorDialog dialog = new JalvalioColorDialog { Color = Color })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Color = dialog.Color;
            }
        }
    }
}
