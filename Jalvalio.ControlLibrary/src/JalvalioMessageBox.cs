/*
 * Builds a modal message dialog from a new JalvalioForm on each call. The short overloads fill in
 * the caption and button texts and all end in the six-argument ShowDialog. That overload lays out
 * the icon, text and buttons in a table and sizes the form to the content. It then shows the form
 * and reads the result from the form's Tag, which the button handlers set before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Message box in the scheme. The first button gives Ok_Yes, the second Cancel_Abort_No;
    /// closing the window without a button gives Cancel_Abort_No.
    /// </summary>
    public static class JalvalioMessageBox
    {
        public static JalvalioDialogResult ShowDialog(string text)
        {
            return ShowDialog(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, "OK", string.Empty);
        }

        public static JalvalioDialogResult ShowDialog(string text, string caption, MessageBoxIcon icon)
        {
            return ShowDialog(text, caption, MessageBoxButtons.OK, icon, "OK", string.Empty);
        }

        public static JalvalioDialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Any value other than OK, such as OKCancel or AbortRetryIgnore, gets the texts "Yes"
            // and "No".
            bool twoButtons = buttons != MessageBoxButtons.OK;
            return ShowDialog(text, caption, buttons, icon, twoButtons ? "Yes" : "OK", twoButtons ? "No" : string.Empty);
        }

        /// <summary>
        /// With MessageBoxButtons.OK only the first button is shown; any other choice shows both.
        /// </summary>
        public static JalvalioDialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string button1Text, string button2Text)
        {
            using (JalvalioForm form = new JalvalioForm())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.Padding = new Padding(8);

                // Column 0 fits the icon and column 1 takes the rest of the width. Row 0 stretches
                // for the text and row 1 fits the buttons.
                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, BackColor = JalvalioControlCommon.BackColorContent, Padding = new Padding(8) };
                table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                Icon systemIcon = IconOf(icon);
                if (systemIcon != null)
                    table.Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Size = new Size(36, 36), SizeMode = PictureBoxSizeMode.CenterImage }, 0, 0);
                // A maximum width of 480 with height 0 makes the text wrap at 480 pixels and grow
                // downward without a limit.
                Label label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0), Font = JalvalioControlCommon.FontSmall, ForeColor = JalvalioControlCommon.ForeColor, Margin = new Padding(8) };
                table.Controls.Add(label, 1, 0);

                // RightToLeft puts the first added control at the right edge, so button2 is added
                // first to sit to the right of button1.
                FlowLayoutPanel buttonPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
                JalvalioButton button1 = new JalvalioButton { Text = button1Text, AutoSize = true, MinimumSize = new Size(80, 28) };
                button1.Click += (s, e) => { form.Tag = JalvalioDialogResult.Ok_Yes; form.Close(); };
                if (buttons != MessageBoxButtons.OK)
                {
                    JalvalioButton button2 = new JalvalioButton { Text = button2Text, AutoSize = true, MinimumSize = new Size(80, 28) };
                    button2.Click += (s, e) => { form.Tag = JalvalioDialogResult.Cancel_Abort_No; form.Close(); };
                    buttonPanel.Controls.Add(button2);
                }
                buttonPanel.Controls.Add(button1);
                table.Controls.Add(buttonPanel, 0, 1);
                table.SetColumnSpan(buttonPanel, 2);

                form.Controls.Add(table);
                form.AcceptButton = button1;
                // Example: a preferred size of 250 by 90 gives the minimum client size of 300 by
                // 140, while 400 by 200 gives 416 by 216. The 16 matches the form's padding of 8
                // on each side.
                Size preferred = table.GetPreferredSize(new Size(520, 0));
                form.ClientSize = new Size(Math.Max(300, preferred.Width + 16), Math.Max(140, preferred.Height + 16));
                form.Tag = JalvalioDialogResult.Cancel_Abort_No;
                form.ShowDialog();
                // The Tag is read before the using block disposes the form.
                return (JalvalioDialogResult)form.Tag;
            }
        }

        /// <summary>
        /// Because these enum names share values, Hand also covers Error and Stop, Exclamation
        /// covers Warning, and Asterisk covers Information. Any other value shows no icon.
        /// </summary>
        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Exclamation: return SystemIcons.Warning;
                case MessageBoxIcon.Asterisk: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
