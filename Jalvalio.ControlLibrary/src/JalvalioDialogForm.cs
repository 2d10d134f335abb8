using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Base of the dialogs: a fixed, centred window without task bar entry. The derived dialogs
    /// add their own JalvalioDialogFormContent.
    /// </summary>
    public class JalvalioDialogForm : JalvalioForm
    {
        public JalvalioDialogForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }

    /// <summary>
    /// Content of a dialog: a border in the scheme's border colour around MainPanel, 8 pixels wide.
    /// </summary>
    public class JalvalioDialogFormContent : UserControl
    {
        public JalvalioDialogFormContent()
        {
            Padding = new Padding(8);
            BackColor = JalvalioControlCommon.BorderColor;
            MainPanel = new JalvalioPanelContent { Dock = DockStyle.Fill, Name = "MainPanel" };
            Controls.Add(MainPanel);
        }

        public Panel MainPanel { get; private set; }
    }

    /// <summary>
    /// Holds the table that lays out a dialog's fields.
    /// </summary>
    public class JalvalioDialogTableLayoutPanel : UserControl
    {
        public JalvalioDialogTableLayoutPanel()
        {
            BackColor = JalvalioControlCommon.BackColorContent;
            TableLayoutPanel_Dialog = new TableLayoutPanel { Dock = DockStyle.Fill, Name = "TableLayoutPanel_Dialog" };
            Controls.Add(TableLayoutPanel_Dialog);
        }

        public TableLayoutPanel TableLayoutPanel_Dialog { get; private set; }
    }
}
