/*
 * Lists the relay patterns of an EMRelaisControl. Assigning DataSource rebuilds the list, creating
 * one bound RelaisControlEntry row per pattern. The rows are stacked top-down in a scrolling panel
 * beneath fixed column labels. A separate click handler opens a modal window that shows a help
 * image.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using contracts.contracts.energyManager;
using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.EnergyManager
{
    public partial class SEM_RelaisControlControl : JalvalioUserControl
    {
        #region Properties

        private EMRelaisControl datasource;

        public object DataSource
        {
            get
            {
                return datasource;
            }
            set
            {
                // Unlike the row controls, this setter throws for anything that is not an
                // EMRelaisControl, null included.
                if (value is EMRelaisControl)
                {
                    datasource = value as EMRelaisControl;
                    UpdateView();
                }
                else
                    throw new ArgumentException("value");
            }
        }

        #endregion

        #region Functions

        public SEM_RelaisControlControl()
        {
            InitializeComponent();

            // Top-down flow, combined with the panel's disabled wrapping, keeps each row on its
            // own line and scrolls vertically.
            itemsPanel.FlowDirection = FlowDirection.TopDown;
        }

        private void UpdateView()
        {
            // Select is lazy, so the rows are only built when ToArray runs below. Each Datasource
            // assignment there binds a new row to its pattern.
            var items = datasource.RelaisPatterns.Select(i => new RelaisControlEntry { Datasource = i });

            // Old rows are removed first, so assigning DataSource again replaces the list instead
            // of appending to it.
            itemsPanel.Controls.Clear();
            itemsPanel.Controls.AddRange(items.ToArray());
        }

        #endregion

        /// <summary>
        /// The picture box fills the form and uses Zoom, so the help image scales with the window
        /// while keeping its aspect ratio. ShowDialog blocks until the window is closed.
        /// </summary>
        private void ButtonEnergieManagerRelaisHelp_Click(object sender, EventArgs e)
        {
            JalvalioForm form = new JalvalioForm();
            System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
            pictureBox.Image = global::UserServiceSoftware.Properties.HelpImages.EnergyManagerRelaisHelp;
            pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;

            form.BackColor = JalvalioControlCommon.BackColorContent;
            form.Controls.Add(pictureBox);
            form.Icon = null;
            form.Text = "?";
            form.ShowDialog();
        }
    }
}
