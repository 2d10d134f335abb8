/*
 * Modal list of projects in which each row is a SolarProjectManagerEntry with a check box. The
 * controls in Panel_Entries are the only record of the rows and their checks. ShowDialog(projects)
 * rebuilds the rows, every check change calls UpdateButtons, and each button raises Export, Delete
 * or Selected with the checked project ids, leaving the actual work to the subscribers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using contracts.contracts.solarproject;
using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.SolarProjectView
{
    /// <summary>
    /// Lists all projects with a check box each. Export and Delete act on the checked projects,
    /// Select (exactly one checked) makes that project the current one and closes the dialog.
    /// Deleted projects leave the list.
    /// </summary>
    public class SolarProjectManager : JalvalioDialogForm
    {
        private readonly Panel Panel_Entries;
        private readonly JalvalioButton Button_Delete;
        private readonly JalvalioButton Button_Export;
        private readonly JalvalioButton Button_Select;

        public event Action<IEnumerable<int>> Export;
        public event Action<IEnumerable<int>> Delete;
        public event Action<int> Selected;

        public SolarProjectManager(string deleteText, string exportText, string selectText)
        {
            Text = "Solar Project Manager";
            ClientSize = new Size(480, 360);

            Panel_Entries = new Panel { Dock = DockStyle.Fill, AutoScroll = true };

            Button_Delete = new JalvalioButton { Text = deleteText, Width = 100 };
            Button_Delete.Click += Button_Delete_Click;
            Button_Export = new JalvalioButton { Text = exportText, Width = 100 };
            Button_Export.Click += Button_Export_Click;
            Button_Select = new JalvalioButton { Text = selectText, Width = 100 };
            Button_Select.Click += Button_Select_Click;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(Button_Select);
            buttons.Controls.Add(Button_Export);
            buttons.Controls.Add(Button_Delete);

            JalvalioDialogFormContent content = new JalvalioDialogFormContent { Dock = DockStyle.Fill };
            content.MainPanel.Controls.Add(Panel_Entries);
            content.MainPanel.Controls.Add(buttons);
            Controls.Add(content);
        }

        /// <summary>
        /// Read live from the panel on every access, so rows that have been removed drop out at
        /// once.
        /// </summary>
        private IEnumerable<SolarProjectManagerEntry> Entries
        {
            get { return Panel_Entries.Controls.OfType<SolarProjectManagerEntry>(); }
        }

        private List<int> CheckedIds()
        {
            return Entries.Where(i => i.Checked).Select(i => i.ProjectId).ToList();
        }

        public DialogResult ShowDialog(IEnumerable<SolarProjectEditViewModel> projects)
        {
            // Rows from an earlier ShowDialog are cleared first, so reopening the dialog lists
            // each project once.
            Panel_Entries.Controls.Clear();
            // The entries dock to the top, so the last one added is shown first.
            foreach (SolarProjectEditViewModel project in projects.Reverse())
            {
                // The callback ignores the checked value and recounts every row, keeping the
                // buttons in step with each check change.
                Panel_Entries.Controls.Add(new SolarProjectManagerEntry(project, selected => UpdateButtons()));
            }
            // Needed once after filling, since no check event has fired yet. With zero projects,
            // all three buttons start disabled.
            UpdateButtons();

            return ShowDialog();
        }

        private void UpdateButtons()
        {
            // Example: two checked rows enable Delete and Export but not Select; exactly one
            // checked row enables all three.
            int count = Entries.Count(i => i.Checked);
            Button_Delete.Enabled = count > 0;
            Button_Export.Enabled = count > 0;
            Button_Select.Enabled = count == 1;
        }

        private void Button_Export_Click(object sender, EventArgs e)
        {
            if (Export != null)
                Export(CheckedIds());
        }

        private void Button_Delete_Click(object sender, EventArgs e)
        {
            // The ids are collected once and used both for the event and for removal, so the rows
            // removed are exactly the ones reported, even with no handler attached.
            List<int> ids = CheckedIds();
            if (Delete != null)
                Delete(ids);

            // ToList takes a snapshot first, because removing controls while the live Entries
            // query enumerates them would change the collection underneath it.
            Entries.Where(i => ids.Contains(i.ProjectId)).ToList().ForEach(i =>
            {
                Panel_Entries.Controls.Remove(i);
                i.Dispose();
            });
            UpdateButtons();
        }

        private void Button_Select_Click(object sender, EventArgs e)
        {
            if (Selected != null)
                Selected(CheckedIds().Single());

            // The dialog closes with OK even when no Selected handler is attached.
            DialogResult = DialogResult.OK;
        }
    }
}
