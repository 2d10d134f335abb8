/*
 * A settings panel for the energy manager: power limit, S0 pulses per kWh, point of measurement
 * and relay switch-on/switch-off parameters, all bound to an EnergyManagerViewEditModel. The host
 * first sets the caption properties, including the two combo-item texts, and then assigns
 * DataSource, which binds every input to the model and fills the measurement combo box. The relay
 * checkbox enables or disables both parameter groups. The "?" button shows a help picture in a
 * modal window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using contracts.contracts.energyManager;
using Jalvalio.ControlLibrary;
using UserServiceSoftware.Properties;

namespace UserServiceSoftware.View.EnergyManager
{
    public partial class SEM_PowerManagerControl : JalvalioUserControl
    {
        /// <summary>
        /// The bound model. It stays null until the DataSource setter accepts an
        /// EnergyManagerViewEditModel.
        /// </summary>
        private EnergyManagerViewEditModel datasource;

        public string TextLabelPowerLimit
        {
            set
            {
                GroupBox_PowerLimit.Text = value;
            }
        }

        public string TextLabelPulsesPerkWh
        {
            set
            {
                Label_PulsesPerkWh.Text = value;
            }
        }

        public string TextLabelSwitchThreshold
        {
            set
            {
                // One caption serves both the switch-on and switch-off threshold labels. The delay
                // and latency setters below work the same way.
                Label_SwitchOn_Threshold.Text = Label_SwitchOff_Threshold.Text = value;
            }
        }

        public string TextLabelSwitchDelay
        {
            set
            {
                Label_SwitchOn_Delay.Text = Label_SwitchOff_Delay.Text = value;
            }
        }

        public string TextLabelSwitchOnLatency
        {
            set
            {
                Label_SwitchOn_Latency.Text = Label_SwitchOff_Latency.Text = value;
            }
        }

        public string TextGroupBoxSwitchOnParameters
        {
            set
            {
                GroupBox_SwitchOnParameters.Text = value;
            }
        }
        public string TextGroupBoxSwitchOffParameters
        {
            set
            {
                GroupBox_SwitchOffParameters.Text = value;
            }
        }

        public string TextCheckboxActivateRelais
        {
            set
            {
                Checkbox_ActivateRelais.Text = value;
            }
        }

        public string TextGroupBoxPowerMeasurement
        {
            set
            {
                GroupBoxPowerMeasureMode.Text = value;
            }
        }
        public string TextMeasurementModeCaption
        {
            set
            {
                Label_MeasurementMode.Text = value;
            }
        }

        /// <summary>
        /// Read only by the DataSource setter when it fills the combo box. It must be set before
        /// DataSource is assigned, because setting it later does not change the items.
        /// </summary>
        public string TextMeasurementModeComboboxItem_FeedIn
        {
            private get;
            set;
        }

        public string TextMeasurementModeComboboxItem_OwnConsumption
        {
            private get;
            set;
        }      

        public SEM_PowerManagerControl(): base()
        {
           InitializeComponent();
           // The handler is called directly so the enabled state of both parameter groups matches
           // the checkbox before any binding exists. The designer leaves the box unchecked, so
           // both groups start disabled.
           jalvalioCheckBox1_CheckedChanged(this, null);
           Location = new Point(20, 20);
        }

        public object DataSource
        {
            get
            {
                return datasource;
            }
            set
            {
                // Any other type, null included, is rejected with an ArgumentException.
                if (value is  EnergyManagerViewEditModel)
                {
                    datasource = (value as EnergyManagerViewEditModel);
                    // The last argument turns on formatting, so model values are converted to the
                    // control's property type. When a bound Checked value changes, CheckedChanged
                    // fires and re-applies the enabled state of the groups.
                    Checkbox_ActivateRelais.DataBindings.Add("Checked", datasource, "PowerManagementRelaisActivated", true);
                    NumericUpDown_PulsesPerkWh.DataBindings.Add("Value", datasource, "S0PulsesPerkWh", true);
                    NumericUpDown_PowerLimit.DataBindings.Add("Value", datasource.Derating, "DeratingPowerLimitW", true);

                    NumericUpDown_SwitchOn_Threshold.DataBindings.Add("Value", datasource.Relais.RelaisControlParameters.Activation, "ThresholdPowerW", true);
                    NumericUpDown_SwitchOn_DelayTime.DataBindings.Add("Value", datasource.Relais.RelaisControlParameters.Activation, "DelayTimeSec", true);
                    NumericUpDown_SwitchOn_HoldTime.DataBindings.Add("Value", datasource.Relais.RelaisControlParameters.Activation, "HoldTimeSec", true);

                    NumericUpDown_SwitchOff_Threshold.DataBindings.Add("Value", datasource.Relais.RelaisControlParameters.Deactivation, "ThresholdPowerW", true);
                    NumericUpDown_SwitchOff_DelayTime.DataBindings.Add("Value", datasource.Relais.RelaisControlParameters.Deactivation, "DelayTimeSec", true);
                    NumericUpDown_SwitchOff_HoldTime.DataBindings.Add("Value", datasource.Relais.RelaisControlParameters.Deactivation, "HoldTimeSec", true);

                    // Replaces the two designer-time items with the supplied captions. The order
                    // matters: index 0 means own consumption and index 1 means feed-in, and the
                    // SelectedIndexChanged handler relies on the same mapping.
                    ComboBoxPowerMeasureMode.Items.Clear();
                    ComboBoxPowerMeasureMode.Items.Add(TextMeasurementModeComboboxItem_OwnConsumption);
                    ComboBoxPowerMeasureMode.Items.Add(TextMeasurementModeComboboxItem_FeedIn);

                    // Setting SelectedIndex raises SelectedIndexChanged, which writes the same
                    // flag back to the model. For example, if the flag is false, index 1 is
                    // selected and the handler sets the flag to false again.
                    ComboBoxPowerMeasureMode.SelectedIndex = datasource.MeassurementMode_Consumption ? 0 : 1;
                }
                else
                {
                    throw new ArgumentException("value");
                }
            }
        }

        private void jalvalioCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            GroupBox_SwitchOnParameters.Enabled = GroupBox_SwitchOffParameters.Enabled = Checkbox_ActivateRelais.Checked;
        }

        private void ComboBoxPowerMeasureMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 0 sets the flag to true. Any other index, including -1 (no selection),
            // sets it to false.
            if (ComboBoxPowerMeasureMode.SelectedIndex == 0)
                datasource.MeassurementMode_Consumption = true;
            else
                datasource.MeassurementMode_Consumption = false;
        }

         private void ButtonEnergyManagerRelaisHelper_Click(object sender, EventArgs e)
        {
            // Each click creates a new window. ShowDialog blocks until the user closes it, and the
            // zoomed picture fills the window while keeping its aspect ratio.
            var form = new JalvalioForm();

            var pictureBox = new PictureBox();
            pictureBox.Image = HelpImages.EnergyManagerRelaisHelp;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            form.BackColor = JalvalioControlCommon.BackColorContent;
            form.Controls.Add(pictureBox);
            form.Icon = null;
            form.Text = "?";
            form.ShowDialog();
        }
    }
}
