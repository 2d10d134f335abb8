/*
 * Part of the main window that carries the view side of five features: the COM port menu, the
 * country code tab, the measurement tab, the inverter search and file export/import. UI handlers
 * gather the project id and the checked inverter addresses, then call private Invoke helpers that
 * raise public events for a subscriber to handle. That subscriber calls back the public Started,
 * Progress and Finished methods, which all drive the shared progressScreen. Each Started method
 * attaches its own abort handler to progressScreen.OnAbort and shows the screen; the matching
 * Finished method hides the screen and detaches that handler. Most Invoke helpers throw
 * NotImplementedException when nothing is subscribed, while the country code helpers just skip the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvalio.ControlLibrary;
using System.IO;
using BusinessLogic;
using UserServiceSoftware.View.SolarProjectView;
using UserServiceSoftware.View.YieldDataView;
using UserServiceSoftware.View.YieldRS485View;
using UserServiceSoftware.Language;
using UserServiceSoftware.View.CountryCodeView;
using UserServiceSoftware.View.DeviceImages;
using UserServiceSoftware.View.ComPortView;
using UserServiceSoftware.View.MeasurementView;
using BusinessLogic.Services.Measurement;
using UserServiceSoftware.View.InvertersFindView;
using UserServiceSoftware.View.ExportImportView;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using contracts.contracts.communicationPort;
using UserServiceSoftware.View.DevicesView;
using UserServiceSoftware.View.BootloadingView;
using UserServiceSoftware.View.EnergyManager;
using UserServiceSoftware.View.ErrorLogView;
using System.Drawing;

namespace UserServiceSoftware.View
{
    public partial class MainForm :
        JalvalioForm,
        IYieldRs485View, 
        IYieldDataView,
        ISolarProjectView,
        ICommunicationPortView,
        ICountryCodeView,
        IMeasurementView,
        IInvertersFindView,
        IExportImportView,
        IDevicesView,
        IBootloadingView,
        IEnergyManagerView,
        IErrorLogView
    {
        /// <summary>
        /// Rebuilds the COM port submenu from the given list, one item per port, with the port
        /// model kept in Tag and clicks routed to Menu_ComportSelect, then shows the selected port
        /// in the status bar. selected is dereferenced for every port and again at the end, so a
        /// null selection throws, even with an empty port list.
        /// </summary>
        public void UpdateCommuncationPortListView(IEnumerable<CommunicationPortModel> ports, CommunicationPortModel selected)
        {
            // Clearing first means repeated calls replace the entries instead of appending
            // duplicates.
            ToolStripMenuItem_Edit_Settings_COMPort.DropDownItems.Clear();
            ports.ToList().ForEach(port =>
                {
                    // The form caption passed here is only a placeholder argument; the next line
                    // overwrites the item text with the port's own string.
                    var newItem = new ToolStripMenuItem(this.Text, null, Menu_ComportSelect);
                    newItem.Text = port.ToString();
                    newItem.Tag = port;
                    // Ports are matched by connection string, not by reference, so a selected
                    // model taken from another list still checks the right entry; two ports
                    // sharing one connection string would both be checked.
                    newItem.Checked = port.ConnectionString == selected.ConnectionString;
                    ToolStripMenuItem_Edit_Settings_COMPort.DropDownItems.Add(newItem);
                });
            ToolStripStatusLabel_ComPort.Text = selected.ToString();
        }

        public event Action<string> CommunicationPortSelect;
        /// <summary>
        /// Raises the selection event and then calls CommunicationPortsUpdate, so the menu is
        /// refreshed after every selection; with no subscriber it throws before either step runs.
        /// </summary>
        private void InvokeCommunicationPortSelect(string connectionString)
        {
            if (CommunicationPortSelect == null) throw new NotImplementedException();
            CommunicationPortSelect(connectionString);
            CommunicationPortsUpdate();
        }

        /// <summary>
        /// For these Func events with several subscribers, the caller gets only the last
        /// subscriber's return value, as usual for multicast delegates.
        /// </summary>
        public event Func<IEnumerable<CommunicationPortModel>> CommuncationPortsGet;
        private IEnumerable<CommunicationPortModel> InvokeCommunicationPortsGet()
        {
            if (CommuncationPortsGet == null) throw new NotImplementedException();
            return CommuncationPortsGet();
        }

        public event Func<CommunicationPortModel> CommunicationPortSelected;
        private CommunicationPortModel InvokeCommunicationPortSelected()
        {
            if (CommunicationPortSelected == null) throw new NotImplementedException();
            return CommunicationPortSelected();
        }

        public event Func<bool> CommunicationPortAvailbale;
        private bool InvokeCommunicationPortAvailbale()
        {
            if (CommunicationPortAvailbale == null) throw new NotImplementedException();
            return CommunicationPortAvailbale();
        }

        #region CountryCode methods       

        private void Button_CountryCode_Delete_Click(object sender, EventArgs e)
        {
            // Deletion always applies to the current project and to every inverter checked at the
            // moment of the click.
            InvokeCounrtyCodeStartDelete(selectedProjectId, GetSelectedInvertersAddresses());
        }

        private void Button_CountryCode_Write_Click(object sender, EventArgs e)
        {
            // Takes the first cell of the first selected row as the code to write. With no
            // selected row this indexer throws, so the Write button is kept disabled until a row
            // is selected (see DataGridView_CountryCode_SelectionChanged).
            int countryCode = Convert.ToInt32(DataGridView_CountryCode.SelectedRows[0].Cells[0].Value);
            InvokeCounrtyCodeStartWrite(selectedProjectId, GetSelectedInvertersAddresses(), countryCode);
        }

        private void Button_CountryCode_Read_Click(object sender, EventArgs e)
        {
            // Only the addresses are passed here; InvokeCounrtyCodeStartRead adds the project id
            // from selectedProjectId itself.
            InvokeCounrtyCodeStartRead(GetSelectedInvertersAddresses());
        }

        private void TabPage_CountryCode_Entered(object sender, EventArgs e)
        {
            // Delete stays disabled on entry unless at least one inverter is already checked.
            Button_CountryCode_Delete.Enabled = GetSelectedInvertersAddresses().Any();
        }

        private void TabPage_CountryCode_Left(object sender, EventArgs e)
        {
        }

        private void TabPage_CountryCode_TreeViewCheckChanged(object sender, EventArgs e)
        {
            // The subscriber is told about the new selection first, then the Delete button follows
            // it: it is enabled for one or more checked inverters and disabled for none.
            InvokeCoutryCodeInverterSelectionChanged(GetSelectedInvertersAddresses());
            Button_CountryCode_Delete.Enabled = GetSelectedInvertersAddresses().Any();
        }

        private void DataGridView_CountryCode_SelectionChanged(object sender, EventArgs e)
        {
            // Write is enabled only while a row is selected, which protects the SelectedRows[0]
            // access in the Write click handler.
            Button_CountryCode_Write.Enabled = DataGridView_CountryCode.SelectedRows.Count > 0;
        }



        private void DataGridView_CountryCodeSettings_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing on every selection change means no row in the settings grid stays
            // highlighted; the grid only reports each inverter's current code.
            DataGridView_CountryCodeSettings.ClearSelection();
        }

        /// <summary>
        /// Sets both captions before subscribing and showing. The += here must be matched by the -=
        /// in every CountryCodeFinished method; otherwise the handler stays attached and an abort
        /// in a later operation would also raise CountryCodeAbort.
        /// </summary>
        public void CountryCodeStarted()
        {
            progressScreen.Text = LanguageText.COUNTRYCODE_PROCESSING;
            progressScreen.Text_AbortButton = LanguageText.DIALOG_ABORT;
            progressScreen.OnAbort += new EventHandler(InvokeCountryCodeAbort);
            progressScreen.ShowModal();
        }

        public void CountryCodeProcess(double progress, string device, CountryCodeState state)
        {
            // The cast truncates, so 42.9 becomes 42. Unlike MeasurementProgress, this method
            // leaves progressScreen.Maximum unchanged.
            progressScreen.Value = (int)progress;

            switch (state)
            {
                case CountryCodeState.NoResponse:
                    DisplayNoResponseLogText();
                    break;
                case CountryCodeState.SaveToDatabase:
                    progressScreen.AddLogText(LanguageText.DIALOG_SAVINGTODATABASE);
                    break;
                case CountryCodeState.Abort:
                    progressScreen.AddLogText(LanguageText.DIALOG_ABORTING);
                    break;
                case CountryCodeState.Ok:
                    // An Ok update with a null or empty device name moves the bar but adds no log
                    // line.
                    if (!String.IsNullOrEmpty(device))
                    {
                        progressScreen.AddLogText(LanguageText.PROCESSING + " " + device);
                    }
                    break;
                default:
                    break;
            }
        }

        public void CountryCodeFinishedRead(bool success)
        {
            // Removing a freshly created delegate works because delegates to the same method on
            // the same instance compare equal.
            progressScreen.OnAbort -= new EventHandler(InvokeCountryCodeAbort);
            progressScreen.Hide();
            // Once the screen is hidden, the current selection is raised again, so the subscriber
            // gets the addresses that are checked after the operation.
            InvokeCoutryCodeInverterSelectionChanged(GetSelectedInvertersAddresses());

            if (success)
            {
                JalvalioMessageBox.ShowDialog(
                        LanguageText.COUNTRYCODE_READSUCCESSULL,
                        LanguageText.COUNTRYCODE_PROCESSING,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        LanguageText.BUTTON_OK,
                        string.Empty);
            }
            else
            {
                JalvalioMessageBox.ShowDialog(
                        LanguageText.COUNTRYCODE_READNOTSUCCESSULL,
                        LanguageText.ERROR_COUNTRYCODE_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        LanguageText.BUTTON_OK,
                        string.Empty);
            }
        }

        /// <summary>
        /// Follows the same close-down order as the read case and differs only in its message
        /// texts.
        /// </summary>
        public void CountryCodeFinishedWrite(bool success)
        {
            progressScreen.OnAbort -= new EventHandler(InvokeCountryCodeAbort);
            progressScreen.Hide();
            InvokeCoutryCodeInverterSelectionChanged(GetSelectedInvertersAddresses());

            if (success)
            {
                JalvalioMessageBox.ShowDialog(
                        LanguageText.COUNTRYCODE_WRITESUCCESSFULL,
                        LanguageText.COUNTRYCODE_PROCESSING,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        LanguageText.BUTTON_OK,
                        string.Empty);
            }
            else
            {
                JalvalioMessageBox.ShowDialog(
                        LanguageText.COUNTRYCODE_WRITENOTSUCCESSFULL,
                        LanguageText.ERROR_COUNTRYCODE_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        LanguageText.BUTTON_OK,
                        string.Empty);
            }
        }

        /// <summary>
        /// On success it reports the deletion. On failure it asks whether to go on; only Yes raises
        /// CountryCodePerformFactoryReset, while No or closing the box ends the operation there.
        /// </summary>
        public void CountryCodeFinishedDelete(bool success)
        {
            progressScreen.OnAbort -= new EventHandler(InvokeCountryCodeAbort);
            progressScreen.Hide();
            InvokeCoutryCodeInverterSelectionChanged(GetSelectedInvertersAddresses());

            if (!success)
            {
                var result = JalvalioMessageBox.ShowDialog(
                                LanguageText.ERROR_COUNTRYCODE_DELETION_NOT_SUCCESSFULL_MESSAGE,
                                LanguageText.ERROR_COUNTRYCODE_TITLE,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Error,
                                LanguageText.BUTTON_YES,
                                LanguageText.BUTTON_NO);
                if (result == JalvalioDialogResult.Yes)
                {
                    InvokeCountryCodePerformFactoryReset();
                }
            }
            else
            {
                JalvalioMessageBox.ShowDialog(
                        LanguageText.COUNTRYCODE_DELETESUCCESSULL,
                        LanguageText.COUNTRYCODE_PROCESSING,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        LanguageText.BUTTON_OK,
                        string.Empty);
            }
        }

        /// <summary>
        /// Closes the factory reset the same way as the other finish methods: detach abort, hide,
        /// re-raise the selection, then show a success or error box.
        /// </summary>
        public void CountryCodeFinishedFactoryReset(bool success)
        {
            progressScreen.OnAbort -= new EventHandler(InvokeCountryCodeAbort);
            progressScreen.Hide();
            InvokeCoutryCodeInverterSelectionChanged(GetSelectedInvertersAddresses());

            if (success)
            {
                JalvalioMessageBox.ShowDialog(
                    LanguageText.COUNTRYCODE_FACTORYRESETSUCCESSULL,
                    LanguageText.COUNTRYCODE_PROCESSING,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    LanguageText.BUTTON_OK,
                    string.Empty);
            }
            else
            {
                JalvalioMessageBox.ShowDialog(
                    LanguageText.COUNTRYCODE_FACTORYRESETNOTSUCCESSULL,
                    LanguageText.ERROR_COUNTRYCODE_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    LanguageText.BUTTON_OK,
                    string.Empty);
            }
        }

        /// <summary>
        /// Fills both grids from scratch. The code grid lists the codes in intersection in
        /// ascending order, each with its name and description from CountryCodeLookup. The settings
        /// grid gets one row per inverter showing its current code.
        /// </summary>
        public void CountryCodeUpdateView(IEnumerable<int> intersection, IEnumerable<CountryCodeSingleInverter> invertersCountryCode)
        {
            DataGridView_CountryCode.Rows.Clear();
            DataGridView_CountryCodeSettings.Rows.Clear();

            // Sorting makes the display order independent of the input order: {40, 7, 12} gives
            // rows 7, 12 and 40.
            intersection.OrderBy(x => x).
                ToList().
                ForEach(x => DataGridView_CountryCode.Rows.Add(x, CountryCodeLookup.GetNameForCode(x), CountryCodeLookup.GetDescriptionForCode(x)));

            invertersCountryCode.ToList().
                ForEach(x =>
                {
                    string countrycodeName;
                    // 65535, the largest 16-bit unsigned value, is treated as "no code set", so no
                    // lookup is done for it.
                    if (x.SelectedCountryCode == 65535)
                    {
                        countrycodeName = LanguageText.COUNTRYCODE_NOTSET;
                    }
                    else
                    {
                        // For example, code 7 shows as "7 - " followed by the name
                        // CountryCodeLookup returns for 7.
                        countrycodeName = x.SelectedCountryCode + " - " + CountryCodeLookup.GetNameForCode(x.SelectedCountryCode);
                    }
                    // An inverter at address 3 is listed as "#3".
                    DataGridView_CountryCodeSettings.Rows.Add("#" + x.Address, countrycodeName);
                });
        }

        public event Action CountryCodePerformFactoryReset;
        /// <summary>
        /// Unlike the measurement and search helpers, the country code helpers do nothing when no
        /// one is subscribed, so a missing subscriber goes unnoticed.
        /// </summary>
        private void InvokeCountryCodePerformFactoryReset()
        {
            if (CountryCodePerformFactoryReset != null)
            {
                CountryCodePerformFactoryReset();
            }
        }

        public event Action<int, IEnumerable<byte>> CounrtyCodeStartRead;
        /// <summary>
        /// The project id comes from selectedProjectId when the event is raised, not from the
        /// caller, unlike the write and delete helpers, which take it as a parameter.
        /// </summary>
        private void InvokeCounrtyCodeStartRead(IEnumerable<byte> selected)
        {
            if (CounrtyCodeStartRead != null)
            {
                CounrtyCodeStartRead(selectedProjectId, selected);
            }
        }

        public event Action<IEnumerable<byte>> CoutryCodeInverterSelectionChanged;
        private void InvokeCoutryCodeInverterSelectionChanged(IEnumerable<byte> selected)
        {
            if (CoutryCodeInverterSelectionChanged != null)
            {
                CoutryCodeInverterSelectionChanged(selected);
            }
        }

        public event Action CountryCodeAbort;
        /// <summary>
        /// The EventHandler signature lets this method be attached to progressScreen.OnAbort;
        /// sender and arguments are dropped because CountryCodeAbort takes none.
        /// </summary>
        private void InvokeCountryCodeAbort(object sender, EventArgs e)
        {
            if (CountryCodeAbort != null)
            {
                CountryCodeAbort();
            }
        }

        public event Action<int, IEnumerable<byte>, int> CounrtyCodeStartWrite;
        private void InvokeCounrtyCodeStartWrite(int id, IEnumerable<byte> selectedInverters, int countryCode)
        {
            if (CounrtyCodeStartWrite != null)
            {
                CounrtyCodeStartWrite(id, selectedInverters, countryCode);
            }
        }


        public event Action<int, IEnumerable<byte>> CounrtyCodeStartDelete;
        private void InvokeCounrtyCodeStartDelete(int id, IEnumerable<byte> selectedInverters)
        {
            if (CounrtyCodeStartDelete != null)
            {
                CounrtyCodeStartDelete(id, selectedInverters);
            }
        }

        #endregion

        #region Measurement
        private void MainForm_MeasurementsInit()
        {
            //Passing and receiving the Focus on parent control containers of JalvalioInverterMeasurementBox controls
            FlowLayoutPanel_MeasurementValues.Click += new EventHandler(flowLayoutPanel_MeasurementValues_Focus);
            // Because MouseEnter also calls Focus, just moving the pointer over the panel takes
            // the focus from whichever control had it.
            FlowLayoutPanel_MeasurementValues.MouseEnter += new EventHandler(flowLayoutPanel_MeasurementValues_Focus);
        }

        private void TabPage_MeasurementValues_TreeViewCheckChanged(object sender, EventArgs e)
        {
        }

        private void TabPage_MeasurementValues_Entered(object sender, EventArgs e)
        {
            
        }

        private void TabPage_MeasurementValues_Left(object sender, EventArgs e)
        {
        }

        private void flowLayoutPanel_MeasurementValues_Focus(object sender, EventArgs e)
        {
            FlowLayoutPanel_MeasurementValues.Focus();
        }
       
        private void jalvalioButton_MessurementUpdate_Click(object sender, EventArgs e)
        {
            // Measurement is requested for the current project and the inverters checked at the
            // moment of the click.
            InvokeMeasurementStart(selectedProjectId, GetSelectedInvertersAddresses());
        }             

        /// <summary>
        /// Attaches InvokeMeasuremntAbort, and MeasurementFinished detaches it again; if the two
        /// fall out of step, aborts would go to a stale handler.
        /// </summary>
        public void MeasurementStarted()
        {
            progressScreen.Text = LanguageText.DIALOG_READ_MEASUREMENT_VALUES;
            progressScreen.Text_AbortButton = LanguageText.DIALOG_ABORT;
            progressScreen.OnAbort += new EventHandler(InvokeMeasuremntAbort);
            progressScreen.ShowModal();
        }

        
        public void MeasurementProgress(float progress, string device, MeasurementViewState state)
        {
            switch (state)
            {
                case MeasurementViewState.Ok:
                    // Same test as String.IsNullOrEmpty: only a non-empty device name is logged.
                    if (device != string.Empty && device != null)
                    {
                        progressScreen.AddLogText(LanguageText.PROCESSING + " " + device);
                    }
                    break;
                case MeasurementViewState.NoResponse:
                    DisplayNoResponseLogText();
                    break;
                default:
                    break;
            }
            // Maximum is reset to 100 on every update, so progress is read as a percentage: 57.8
            // fills the bar to 57.
            progressScreen.Maximum = 100;
            progressScreen.Value = (int)progress;
        }
        
        /// <summary>
        /// On Ok the old measurement boxes are thrown away and rebuilt, one per model, ordered by
        /// inverter address and with equal heights. NoInvertersToProcess and CommunicationError
        /// each show a message, and any other state throws NotImplementedException. The screen is
        /// hidden and the abort handler detached before any of these.
        /// </summary>
        public void MeasurementFinished(List<MeasurementModel> data, MeasurementViewState state)
        {
            progressScreen.Hide();
            progressScreen.OnAbort -= new EventHandler(InvokeMeasuremntAbort);

            if (state == MeasurementViewState.Ok)
            {
                FlowLayoutPanel_MeasurementValues.Controls.Clear();
                // The list must be cleared together with the panel, because it is reused below to
                // size and add the new boxes.
                inverterMeasureBoxList.Clear();

                // Sorting by address shows inverters at addresses 5, 2 and 9 in the order 2, 5, 9,
                // whatever order the data arrives in.
                data.OrderBy(d => d.Inverter.Address).ToList().ForEach(m =>
                    {
                        var jalvalioInverterMeasurementBox = new JalvalioInverterMeasurementBox() 
                            { 
                                Image = DeviceImages.DeviceImages.Get(m.Inverter.Name),
                                GroupBox_Inverter_Text = m.Inverter.ToString(),
                                GroupBox_Info_Text = LanguageText.MEASUREMENTVALUES
                            };
                        
                        // Labels are passed by position: nine localized texts, then a tenth
                        // literal "BootUp" that does not come from LanguageText.
                        m.AsignNames(
                            LanguageText.MEASUREMENTVALUE_GRIDVOLTAGE,
                            LanguageText.MEASUREMENTVALUE_GRIDFREQUENCY,
                            LanguageText.MEASUREMENTVALUE_GRIDPOWER,
                            LanguageText.MEASUREMENTVALUE_PANELVOLTAGE,
                            LanguageText.MEASUREMENTVALUE_PANELCURRENT,
                            LanguageText.MEASUREMENTVALUE_PANELPOWER,
                            LanguageText.MEASUREMENTVALUE_DAILY_YIELD,
                            LanguageText.MEASUREMENTVALUE_TOTAL_YIELD,
                            LanguageText.MEASUREMENTVALUE_TIME,
                            "BootUp"
                            );
                        
                        // The same flag goes to all three ToString calls, so names, values and
                        // units are built under one setting, on for the JALVALIO_GRID product type
                        // and off for all others.
                        bool appendMeasurementUnit = SoftwareConfiguration.ProductType == ProductTypes.JALVALIO_GRID;
                        jalvalioInverterMeasurementBox.Text_MeasurementNames = m.ToString(MeasurementModel.ToStringMode.Names, appendMeasurementUnit);
                        jalvalioInverterMeasurementBox.Text_MeasurementValues = m.ToString(MeasurementModel.ToStringMode.Values, appendMeasurementUnit);
                        jalvalioInverterMeasurementBox.Text_MeasurementUnits = m.ToString(MeasurementModel.ToStringMode.Units, appendMeasurementUnit);
                        inverterMeasureBoxList.Add(jalvalioInverterMeasurementBox);
                   });

                //The JalvalioInverterMeasurementBox controls are equalized in height
                int MaxHeight = 0;
                // First pass finds the tallest box and the second gives every box that height:
                // heights 120, 160 and 140 all become 160, so boxes on a flow-layout row line up.
                inverterMeasureBoxList.ForEach(i =>
                {
                    if (MaxHeight < i.Height) 
                        MaxHeight = i.Height; 
                });
                inverterMeasureBoxList.ForEach(i =>
                {
                    i.Height = MaxHeight;
                });

                // Boxes are added only after their heights are set, in the sorted order of the
                // list.
                FlowLayoutPanel_MeasurementValues.Controls.AddRange(inverterMeasureBoxList.ToArray());
            }
            else
            {
                switch (state)
                {
                    case MeasurementViewState.NoInvertersToProcess:
                        // Shown with only an OK button, so the cancel text passed as the last
                        // argument has no button to label.
                        JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_MESSAGE_NODEVICESSELECTED, LanguageText.DIALOG_MEASUREMENT_NOTPOSSIBLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, LanguageText.BUTTON_OK, LanguageText.BUTTON_CANCEL);
                        break;
                    case MeasurementViewState.CommunicationError:
                        DisplayCommunicationErrorMessageBox();
                        break;
                    default:
                        // Any state other than the two handled above ends here and throws.
                        throw new NotImplementedException();                        
                }
            }
        }

        public event Action<int, IEnumerable<byte>> MeasurementStart;
        private void InvokeMeasurementStart(int projectId, IEnumerable<byte> addressesToProcess)
        {
            // With no subscriber the exception is thrown before anything is raised, and the
            // progress screen is not shown.
            if (MeasurementStart == null) throw new NotImplementedException();
            MeasurementStart(projectId, addressesToProcess);
        }

        public event EventHandler MeasurementAbort;
        private void InvokeMeasuremntAbort(object sender, EventArgs e)
        {
            // Copying the event to a local before the null check means an unsubscribe between
            // check and call cannot leave a null to invoke.
            var handle = MeasurementAbort;
            if (handle == null) throw new NotImplementedException();
            handle(sender, e);
        }
        #endregion
        #region inverter search

        /// <summary>
        /// The abort button is captioned DIALOG_READY, so during a search it is how the user ends
        /// the scan, through the same OnAbort path. The start line is logged after the screen is
        /// shown.
        /// </summary>
        public void InvertersFindStarted()
        {
            progressScreen.Text = LanguageText.DIALOG_SEARCH_FOR_DEVICES;
            progressScreen.Text_AbortButton = LanguageText.DIALOG_READY;
            progressScreen.OnAbort += new EventHandler(InvokeInvertersFindAbort);
            progressScreen.ShowModal();

            progressScreen.AddLogText(LanguageText.INVERTER_SCAN_STARTED);
        }

        public void InvertersFindProgress(double progress, string inverterName, InvertersFindProgressState state)
        {
            switch (state)
            {
                // Found inverters and the save step each add a log line; any other state only
                // moves the bar.
                case InvertersFindProgressState.InverterFound:
                    progressScreen.AddLogText(LanguageText.INVERTER_SEARCH_FOUND_AT + " " + inverterName);
                    break;
                case InvertersFindProgressState.SaveToDatabase:
                    progressScreen.AddLogText(LanguageText.DIALOG_SAVINGTODATABASE);
                    break;
                default:
                    break;
            }
            progressScreen.Value = (int)progress;            
        }

        /// <summary>
        /// Hides the screen and detaches the abort handler, then refreshes the solar project and
        /// device views whatever the outcome. NoResponse adds a communication error box; every
        /// other state re-selects the current project through ProjectSelect.
        /// </summary>
        public void InvertersFindFinished(InvertersFindFinishedState state)
        {
            progressScreen.Hide();
            progressScreen.OnAbort -= new EventHandler(InvokeInvertersFindAbort);

            ShowUpdateSolarProject();
            ShowUpdateDeviceData();
            if (state == InvertersFindFinishedState.NoResponse)
            {
                DisplayCommunicationErrorMessageBox();
            }
            else
            {
                ProjectSelect(selectedProjectId);
            }
        }

        /// <summary>
        /// Returns true only for Yes; No or any other result counts as false.
        /// </summary>
        public bool InvertersFindQuestionDeleteMissingInverters()
        {
            return JalvalioMessageBox.ShowDialog(
                LanguageText.DIALOG_DEVICESFIND_DELETEMISSINGDEVICES_TEXT, 
                LanguageText.DIALOG_DEVICESFIND_DELETEMISSINGDEVICES_TITLE, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, 
                LanguageText.BUTTON_YES, 
                LanguageText.BUTTON_NO)
                == JalvalioDialogResult.Yes;
        }

        /// <summary>
        /// Same Yes/No pattern: true only when the user answers Yes.
        /// </summary>
        public bool EnergyManagerQuestionUseRealModelData()
        {
            return JalvalioMessageBox.ShowDialog(
                LanguageText.DIALOG_ENERGYMANAGER_USE_RECEIVED_DATA_TEXT, 
                LanguageText.DIALOG_ENERGYMANAGER_USE_RECEIVED_DATA_CAPTION, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, 
                LanguageText.BUTTON_YES, 
                LanguageText.BUTTON_NO) == JalvalioDialogResult.Yes;
        }

        public event Action<int> InvertersFind;
        /// <summary>
        /// The port selector comes first. Cancelling it raises nothing and throws nothing, even
        /// with no subscriber; only an OK result goes on to raise InvertersFind.
        /// </summary>
        private void InvokeInvertersFind(int projectId)
        {
            if (comPortSelector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (InvertersFind == null) throw new NotImplementedException();
                InvertersFind(projectId);
            }
        }

        public event Action InvertersFindAbort;
        /// <summary>
        /// Attached to OnAbort while a search runs, so pressing the button captioned DIALOG_READY
        /// raises InvertersFindAbort; with no subscriber it throws.
        /// </summary>
        private void InvokeInvertersFindAbort(object sender, EventArgs e)
        {
            if (InvertersFindAbort == null) throw new NotImplementedException();
            InvertersFindAbort();
        }
        #endregion
        #region Export/Import
        /// <summary>
        /// Each call adds another Click handler, so this must run only once; a second call would
        /// open each import dialog twice per click.
        /// </summary>
        private void MainForm_ExportImportInit()
        {
            ToolStripMenuItem_File_Import_Database.Click += new EventHandler(ToolStripMenuItem_File_Import_Database_Click);

            ToolStripMenuItem_File_Import_CountryCode_Update.Click += new EventHandler(ToolStripMenuItem_File_Import_CountryCode_Update_Click);
        }

        /// <summary>
        /// Checks the device selection before any dialog is shown: with nothing selected it shows a
        /// message and returns. Otherwise it asks for a CSV path and, on OK, raises the export with
        /// that path, the current project, the selected device addresses and the given mode.
        /// </summary>
        private void ExportYield(ExportServiceMode mode)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            IEnumerable<byte> selectedInverter = GetSelectedDeviceAddresses();
            if (!selectedInverter.Any())
            {
                JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_MESSAGE_NODEVICESSELECTED, "Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, LanguageText.BUTTON_OK, LanguageText.BUTTON_CANCEL);
                return;
            }
            saveFileDialog.Filter = SoftwareConfiguration.CsvFileFilter;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The addresses are read again here rather than reused from selectedInverter, so
                // the export uses the selection as it stands after the dialog closes.
                Invoke_ExportYieldCsv(
                    saveFileDialog.FileName,
                    selectedProjectId,
                    GetSelectedDeviceAddresses(),
                    mode
                    );
            }
        }

        private void ToolStripMenuItem_File_Import_CountryCode_Update_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
                {
                    Filter = SoftwareConfiguration.XmlFileFilter
                };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Import reports success as a bool, and the result is shown in a plain message box
                // with fixed English text, not a LanguageText entry.
                if (CountryCodeLookup.Import(openFileDialog.FileName))
                {
                    MessageBox.Show("OK");
                }
                else
                {
                    MessageBox.Show("File not ok!");
                }
            }
        }

        private void ToolStripMenuItem_File_Export_Database_Click(object sender, EventArgs e)
        {
            InvokeExportDatabase(null);
        }      

        private void ToolStripMenuItem_File_Import_Database_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = SoftwareConfiguration.UdbFileFilter;
            openFileDialog.Multiselect = false;
            try
            {
                // Opens the dialog at the last database export location taken from the settings.
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(Properties.Settings.Default.DatabaseExportFileName);
                openFileDialog.FileName = System.IO.Path.GetFileName(Properties.Settings.Default.DatabaseExportFileName);
            }
            catch
            {
                // If splitting the stored path throws, the dialog starts in AppDataPath. If the
                // first line was the one that threw, FileName stays at its default.
                openFileDialog.InitialDirectory = SoftwareConfiguration.AppDataPath;
            }
            

            // Nothing is raised if the dialog is cancelled; on OK only the chosen file name is
            // passed on.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                InvokeImportDatabase(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// The four yield export menu items differ only in the ExportServiceMode they pass: day
        /// curves, day values, month values and year values.
        /// </summary>
        private void ToolStripMenuItem_File_Export_YieldData_DayCurves_Click(object sender, EventArgs e)
        {           
            ExportYield(ExportServiceMode.DailyYield);
        }

        private void ToolStripMenuItem_File_Export_YieldData_DayValues_Click(object sender, EventArgs e)
        {            
            ExportYield(ExportServiceMode.DailyValues);            
        }

        private void ToolStripMenuItem_File_Export_Data_MonthValues_Click(object sender, EventArgs e)
        {            
            ExportYield(ExportServiceMode.MonthlyValues);            
        }

        private void ToolStripMenuItem_File_Export_YieldData_YearValues_Click(object sender, EventArgs e)
        {                        
            ExportYield(ExportServiceMode.YearlyValues);            
        }

        /// <summary>
        /// Shows the progress screen with a fixed "Import" caption. Unlike the other Started
        /// methods it attaches no OnAbort handler, so the abort button raises no event here.
        /// </summary>
        public void ImportStarted()
        {
            progressScreen.Text = "Import";
            progressScreen.Text_AbortButton = LanguageText.DIALOG_ABORT;
            progressScreen.ShowModal();
        }

        #endregion
    }
}
