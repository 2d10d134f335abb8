/*
 * Modal form that copies a project's eleven text fields into text boxes, lets the user edit them,
 * and writes them back only on OK. The constructor builds the layout once: a three-column table of
 * labelled rows inside a group box, with a right-to-left button strip at the bottom. Open it with
 * ShowDialog(model) rather than the base ShowDialog, because the OK handler writes into the model
 * stored there. CanBeCanceled and OnFormClosing together decide whether the user may leave without
 * pressing OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using contracts.contracts.solarproject;
using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.SolarProjectView
{
    /// <summary>
    /// Edits the text fields of a solar project. OK writes the fields into the model given to
    /// ShowDialog and raises OnOkClick with it; Cancel leaves the model unchanged. While
    /// CanBeCanceled is false the dialog can only be left with OK: Cancel is disabled and closing
    /// the window shows the "no project" message instead.
    /// </summary>
    public class SolarProjectEditor : JalvalioDialogForm
    {
        /// <summary>
        /// The boxes are created as fields, before the constructor body runs, so AddRow can place
        /// them. Street number, city and panel count go into the narrow third column.
        /// </summary>
        private readonly JalvalioTextBox TextBox_Name = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_Owner = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_Street = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_StreetNumber = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_ZipCode = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_City = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_Pitch = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_Alignment = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_PanelType = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_PanelCount = new JalvalioTextBox();
        private readonly JalvalioTextBox TextBox_TotalPower = new JalvalioTextBox();
        private readonly JalvalioButton Button_OK;
        private readonly JalvalioButton Button_Cancel;
        /// <summary>
        /// Kept for OnFormClosing, which shows them when a user close is refused.
        /// </summary>
        private readonly string closeWithoutProjectMessage;
        private readonly string closeWithoutProjectTitle;

        /// <summary>
        /// Set by ShowDialog(model); Button_OK_Click writes the text boxes into it and passes it to
        /// OnOkClick.
        /// </summary>
        private SolarProjectEditViewModel model;
        /// <summary>
        /// Starts true, so a new editor acts as an ordinary cancellable dialog until CanBeCanceled
        /// is set.
        /// </summary>
        private bool canBeCanceled = true;

        public event Action<SolarProjectEditViewModel> OnOkClick;

        /// <summary>
        /// Write-only. It stores the flag for OnFormClosing and enables or disables Cancel to
        /// match, so both ways out without OK are blocked together.
        /// </summary>
        public bool CanBeCanceled
        {
            set
            {
                canBeCanceled = value;
                Button_Cancel.Enabled = value;
            }
        }

        /// <summary>
        /// All texts in the current language: window title, group caption, the field labels
        /// ("info" and "orientation" head their sections, "location" labels ZIP code and city,
        /// "panel type" labels panel type and count), the buttons, and the message and title
        /// shown when the window is closed while it cannot be cancelled.
        /// </summary>
        public SolarProjectEditor(string title, string projectProperties, string name, string info, string location,
                                  string orientation, string owner, string totalPower, string panelType, string streetAndNo,
                                  string pitch, string alignment, string ok, string cancel,
                                  string closeWithoutProjectMessage, string closeWithoutProjectTitle)
        {
            this.closeWithoutProjectMessage = closeWithoutProjectMessage;
            this.closeWithoutProjectTitle = closeWithoutProjectTitle;
            Text = title;
            ClientSize = new Size(480, 480);

            // Column 0 holds the labels at a fixed 140. The remaining width splits 70 to 30
            // between a row's first and second text box.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(4) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));

            // Each call appends the next row, so the order of these calls is the order on screen.
            AddHeading(table, info);
            AddRow(table, name, TextBox_Name, null);
            AddRow(table, owner, TextBox_Owner, null);
            // Rows given a null second box let the first box span both text columns.
            AddRow(table, streetAndNo, TextBox_Street, TextBox_StreetNumber);
            AddRow(table, location, TextBox_ZipCode, TextBox_City);
            AddHeading(table, orientation);
            AddRow(table, pitch, TextBox_Pitch, null);
            AddRow(table, alignment, TextBox_Alignment, null);
            AddRow(table, panelType, TextBox_PanelType, TextBox_PanelCount);
            AddRow(table, totalPower, TextBox_TotalPower, null);
            // An empty last row takes the remaining height, so the rows above keep their size.
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            // The filler row needs its own RowCount increment, because only AddHeading and AddRow
            // raise it.
            table.RowCount++;

            JalvalioGroupBox group = new JalvalioGroupBox { Text = projectProperties, Dock = DockStyle.Fill };
            group.Controls.Add(table);

            Button_OK = new JalvalioButton { Text = ok, Width = 90 };
            Button_OK.Click += Button_OK_Click;
            // A button with DialogResult.Cancel closes the modal form without a click handler, so
            // Cancel never touches the model.
            Button_Cancel = new JalvalioButton { Text = cancel, Width = 90, DialogResult = DialogResult.Cancel };

            // RightToLeft flow puts the first control added at the right edge: Cancel sits
            // rightmost, with OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(Button_Cancel);
            buttons.Controls.Add(Button_OK);

            JalvalioDialogFormContent content = new JalvalioDialogFormContent { Dock = DockStyle.Fill };
            content.MainPanel.Controls.Add(group);
            // The buttons are added after the group. WinForms docks later-added controls first, so
            // the bottom strip takes its height before the group fills the rest.
            content.MainPanel.Controls.Add(buttons);
            Controls.Add(content);

            // Enter in the form clicks OK, which runs the same write-back as a mouse click.
            AcceptButton = Button_OK;
        }

        /// <summary>
        /// Adds a section label in a new AutoSize row and spans it across all three columns; the
        /// top margin of 8 sets sections apart. RowCount++ yields the old count, so with RowCount 0
        /// the label lands in row 0 and RowCount becomes 1.
        /// </summary>
        private static void AddHeading(TableLayoutPanel table, string text)
        {
            JalvalioLabelMedium label = new JalvalioLabelMedium { Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(label, 0, row);
            table.SetColumnSpan(label, 3);
        }

        /// <summary>
        /// The label goes in column 0 and the first box in column 1. A second box fills column 2;
        /// without one, the first box spans columns 1 and 2. Both boxes dock Fill so they stretch
        /// with their column. For example, after the info heading in row 0, the name row takes row
        /// 1.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string text, TextBox first, TextBox second)
        {
            JalvalioLabel label = new JalvalioLabel { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
            first.Dock = DockStyle.Fill;
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(label, 0, row);
            table.Controls.Add(first, 1, row);
            if (second != null)
            {
                second.Dock = DockStyle.Fill;
                table.Controls.Add(second, 2, row);
            }
            else
            {
                table.SetColumnSpan(first, 2);
            }
        }

        /// <summary>
        /// Shows the fields of the model; the model is changed only by OK.
        /// </summary>
        public DialogResult ShowDialog(SolarProjectEditViewModel model)
        {
            this.model = model;
            // Null fields become empty strings, so after OK a field that was null comes back as an
            // empty string.
            TextBox_Name.Text = model.Name ?? string.Empty;
            TextBox_Owner.Text = model.Owner ?? string.Empty;
            TextBox_Street.Text = model.Street ?? string.Empty;
            TextBox_StreetNumber.Text = model.StreetNumber ?? string.Empty;
            TextBox_ZipCode.Text = model.ZipCode ?? string.Empty;
            TextBox_City.Text = model.City ?? string.Empty;
            TextBox_Pitch.Text = model.Pitch ?? string.Empty;
            TextBox_Alignment.Text = model.Alignment ?? string.Empty;
            TextBox_PanelType.Text = model.PanelType ?? string.Empty;
            TextBox_PanelCount.Text = model.PanelCount ?? string.Empty;
            TextBox_TotalPower.Text = model.TotalPower ?? string.Empty;

            // Blocks until the form closes. The result is OK only after Button_OK_Click; Cancel or
            // an allowed window close returns Cancel.
            return ShowDialog();
        }

        /// <summary>
        /// Copies every box back whether or not it changed, so all eleven fields are rewritten on
        /// each OK.
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            model.Name = TextBox_Name.Text;
            model.Owner = TextBox_Owner.Text;
            model.Street = TextBox_Street.Text;
            model.StreetNumber = TextBox_StreetNumber.Text;
            model.ZipCode = TextBox_ZipCode.Text;
            model.City = TextBox_City.Text;
            model.Pitch = TextBox_Pitch.Text;
            model.Alignment = TextBox_Alignment.Text;
            model.PanelType = TextBox_PanelType.Text;
            model.PanelCount = TextBox_PanelCount.Text;
            model.TotalPower = TextBox_TotalPower.Text;

            // Listeners get the model while the editor is still visible, then the dialog closes.
            if (OnOkClick != null)
                OnOkClick(model);

            // Setting DialogResult closes the modal form. OnFormClosing then sees OK and lets it
            // close even when cancelling is off.
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Refuses only a close the user starts while cancelling is off and OK has not been
            // pressed; closes for other reasons, such as Windows shutdown, pass through.
            if (!canBeCanceled && DialogResult != DialogResult.OK && e.CloseReason == CloseReason.UserClosing)
            {
                JalvalioMessageBox.ShowDialog(closeWithoutProjectMessage, closeWithoutProjectTitle, MessageBoxIcon.Information);
                e.Cancel = true;
            }
            // The base is still called after e.Cancel is set, so FormClosing handlers also see the
            // refused close.
            base.OnFormClosing(e);
        }
    }
}
