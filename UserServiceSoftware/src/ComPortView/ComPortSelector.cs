using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using contracts.contracts.communicationPort;
using Jalvalio.ControlLibrary;
using UserServiceSoftware.Language;

namespace UserServiceSoftware.View.ComPortView
{
    /// <summary>
    /// Lists the communication ports and lets the user pick the one to use. OK selects the
    /// picked port (OnSelected) and closes with DialogResult.OK; Cancel changes nothing.
    /// </summary>
    public class ComPortSelector : JalvalioDialogForm
    {
        private readonly ListBox ListBox_Ports;
        private readonly JalvalioButton Button_OK;
        private readonly JalvalioButton Button_Cancel;

        /// <summary>Raised with the connection string of the port chosen on OK.</summary>
        public event Action<string> OnSelected;
        /// <summary>Asked for the ports to list each time the dialog opens.</summary>
        public event Func<IEnumerable<CommunicationPortModel>> GetPorts;
        /// <summary>Asked for the port in use, which is preselected.</summary>
        public event Func<CommunicationPortModel> GetSelected;

        public ComPortSelector()
        {
            Text = "COM-Port";
            ClientSize = new Size(320, 260);

            JalvalioDialogFormContent content = new JalvalioDialogFormContent { Dock = DockStyle.Fill };
            ListBox_Ports = new ListBox { Dock = DockStyle.Fill, Font = JalvalioControlCommon.FontSmall, IntegralHeight = false };
            ListBox_Ports.SelectedIndexChanged += (s, e) => Button_OK.Enabled = ListBox_Ports.SelectedItem != null;
            ListBox_Ports.MouseDoubleClick += Button_OK_Click;

            Button_OK = new JalvalioButton { Text = "OK", Width = 90, Enabled = false };
            Button_OK.Click += Button_OK_Click;
            Button_Cancel = new JalvalioButton { Text = "Cancel", Width = 90, DialogResult = DialogResult.Cancel };

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(Button_Cancel);
            buttons.Controls.Add(Button_OK);

            content.MainPanel.Controls.Add(ListBox_Ports);
            content.MainPanel.Controls.Add(buttons);
            Controls.Add(content);

            AcceptButton = Button_OK;
            CancelButton = Button_Cancel;
        }

        /// <summary>
        /// Fills the list from GetPorts, preselects the port from GetSelected (else the first one)
        /// and shows the dialog modally, with the button texts of the current language.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Button_OK.Text = LanguageText.BUTTON_OK;
            Button_Cancel.Text = LanguageText.BUTTON_CANCEL;
            ListBox_Ports.Items.Clear();
            IEnumerable<CommunicationPortModel> ports = GetPorts != null ? GetPorts() : null;
            CommunicationPortModel selected = GetSelected != null ? GetSelected() : null;

            if (ports != null)
            {
                foreach (CommunicationPortModel port in ports.Where(p => p.ConnectionString != null))
                {
                    ListBox_Ports.Items.Add(port);
                    if (selected != null && port.ConnectionString == selected.ConnectionString)
                    {
                        ListBox_Ports.SelectedItem = port;
                    }
                }
            }
            if (ListBox_Ports.SelectedItem == null && ListBox_Ports.Items.Count > 0)
            {
                ListBox_Ports.SelectedIndex = 0;
            }
            Button_OK.Enabled = ListBox_Ports.SelectedItem != null;

            return base.ShowDialog();
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            CommunicationPortModel port = ListBox_Ports.SelectedItem as CommunicationPortModel;
            if (port == null)
                return;

            if (OnSelected != null)
                OnSelected(port.ConnectionString);

            DialogResult = DialogResult.OK;
        }
    }
}
