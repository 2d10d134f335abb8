/*
 * Shows one solar project as a row with its name and a checkbox. Clicking the name toggles the
 * box, and every change of the box reports the new state through SelectionChanged and recolors the
 * row: content color when selected, disabled color otherwise.
 */
using System;
using System.Windows.Forms;
using Jalvalio.ControlLibrary;
using contracts.contracts.solarproject;

namespace UserServiceSoftware.View.SolarProjectView
{
    public partial class SolarProjectManagerEntry : UserControl
    {
        #region Attributes

        private JalvalioCheckBox CheckBox_EntrySelected;
        private JalvalioLabel Label_ProjectName;

        #endregion

        #region Properties

        /// <summary>
        /// Called with the new selection state on every checkbox change; may be left null.
        /// </summary>
        public Action<bool> SelectionChanged = null;
        public bool Checked { get {return CheckBox_EntrySelected.Checked;} private set {CheckBox_EntrySelected.Checked = value;} }
        public Int32 ProjectId { get; private set; }
        
        #endregion

        #region Construction
        public SolarProjectManagerEntry(SolarProjectEditViewModel model, Action<bool> selectionChanged)
        {
            InitializeComponent();
            SelectionChanged = selectionChanged;
            Label_ProjectName.Text = model.Name;
            ProjectId      = model.Id;
            Checked = false;
            // A new checkbox is already unchecked, so the line above raises no event; this direct
            // call sets the initial background and reports false.
            CheckBox_EntrySelected_CheckedChanged(CheckBox_EntrySelected, null);
        }

        protected override void InitLayout()
        {
            this.Margin = new Padding(0,0,0,0);
            // Docking to the top with zero margin stacks entries flush in their parent.
            this.Dock = DockStyle.Top;
            base.InitLayout();
        }
        #endregion


        private void CheckBox_EntrySelected_CheckedChanged(object sender, EventArgs e)
        {
            bool selected = (sender as CheckBox).Checked;
            if (null != SelectionChanged)
            {
                SelectionChanged(selected);
            }
            this.BackColor = (selected) ? JalvalioControlCommon.BackColorContent : JalvalioControlCommon.BackColorDisabled;
        }

        private void Label_ProjectName_Click(object sender, EventArgs e)
        {
            // Toggling through the property raises CheckedChanged, so a label click takes the same
            // path as a checkbox click.
            Checked = ! Checked;
        }
    }
}
