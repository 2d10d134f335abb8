/*
 * Connects the main form's export/import, device information, bootloader and energy manager tabs
 * to a presenter. User actions go out through public events. Each event is raised by a private
 * Invoke helper that throws NotImplementedException when nothing is subscribed. The presenter
 * calls back public methods in Started, Progress, Finished order, and these drive modal progress
 * screens and message boxes. The regions share form state: selectedProjectId, stored in
 * application settings; energyManagerModel, set by ShowData and written back by
 * EnergyManager_StoreAndSend; and lastTreeCheckedConfiguration, saved when the bootloader tab is
 * entered and restored when it is left.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Jalvalio.ControlLibrary;
using System.Linq;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using contracts.contracts.inverter;
using contracts.contracts.identification;
using UserServiceSoftware.View.DeviceImages;
using contracts.contracts.energyManager;
using System.IO;
using UserServiceSoftware.View.EnergyManager;
using contracts.datacontracts.models;
using BusinessLogic.Services.ExportImport;
using UserServiceSoftware.View.DevicesView;

namespace UserServiceSoftware.View
{
    public partial class MainForm : JalvalioForm,
        YieldRS485View.IYieldRs485View,
        YieldDataView.IYieldDataView,
        SolarProjectView.ISolarProjectView,
        ComPortView.ICommunicationPortView,
        CountryCodeView.ICountryCodeView,
        MeasurementView.IMeasurementView,
        InvertersFindView.IInvertersFindView,
        ExportImportView.IExportImportView,
        DevicesView.IDevicesView,
        BootloadingView.IBootloadingView,
        EnergyManager.IEnergyManagerView,
        ErrorLogView.IErrorLogView
    {
        #region ExportImport

        /// <summary>
        /// Drives the shared progress screen during an import. Only the apply-changes and saving
        /// states are handled, and any other state throws NotImplementedException. The progress
        /// value is truncated by the int cast, so 42.7 shows as 42.
        /// </summary>
        public void ImportProgress(ImportServiceState state, double progress)
        {
            // Maximum is set on every call because the same progressScreen is also used by export
            // and the energy manager, which may have changed it.
            progressScreen.Maximum = 100;
            switch (state)
            {
                case ImportServiceState.PROGRESS_APPLYCHANGES:
                    progressScreen.Value = (int) progress;
                    break;

                // Entering the database-saving phase resets the bar to 0 and adds a log line, so
                // the bar restarts for the new phase.
                case ImportServiceState.PROGRESS_SAVINGTODATABASE:
                    progressScreen.Value = 0;
                    progressScreen.AddLogText(UserServiceSoftware.Language.LanguageText.DIALOG_SAVINGTODATABASE);
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// On success it refreshes the project and device views and then reopens project selection.
        /// Error and unknown extension share one warning box. The progress screen is hidden after
        /// either handled branch, but an unhandled state throws before Hide is reached.
        /// </summary>
        public void ImportFinished(ImportServiceState state)
        {
            switch (state)
            {
                case ImportServiceState.EXPORTIMPORTSERVICESTATE_OK:
                    ShowUpdateSolarProject();
                    ShowUpdateDeviceData();

                    // The menu handler is called directly with null sender and args, so that
                    // handler must not use either argument.
                    ToolStripMenuItem_Project_Select_Click(null, null);
                    break;

                case ImportServiceState.EXPORTIMPORTSERVICESTATE_ERROR:
                case ImportServiceState.EXPORTIMPORTSERVICESTATE_UNKNOWN_EXTENSION:
                    JalvalioMessageBox.ShowDialog(UserServiceSoftware.Language.LanguageText.ERROR_IMPORT_MESSAGE,
                        UserServiceSoftware.Language.LanguageText.ERROR_IMPORT_TITLE,
                        MessageBoxIcon.Warning);
                    break;

                default:
                    throw new NotImplementedException();
            }

            progressScreen.Hide();
        }

        /// <summary>
        /// Opens the shared progress screen for export, with a fixed "Export" title and a localized
        /// abort button.
        /// </summary>
        public void ExportStarted()
        {
            progressScreen.Text = "Export";
            progressScreen.Text_AbortButton = UserServiceSoftware.Language.LanguageText.DIALOG_ABORT;
            progressScreen.ShowModal();
        }

        /// <summary>
        /// Same 0–100 mapping as import, so a fraction is truncated: 99.9 shows as 99.
        /// </summary>
        public void ExportProgress(double progress)
        {
            progressScreen.Maximum = 100;
            progressScreen.Value = (int)progress;
        }

        public void ExportFinished(ExportServiceState state)
        {
            // The screen is hidden before any error box appears. Every non-OK state shows the same
            // fixed English message.
            progressScreen.Hide();
            if (state != ExportServiceState.EXPORTSERVICESTATE_OK)
            {
                JalvalioMessageBox.ShowDialog("Error occured during Export !", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        public event Action<string, List<int>> ExportDatabase;
        /// <summary>
        /// Asks for a target file and raises ExportDatabase with the chosen path and the given
        /// project ids. Cancelling the dialog raises nothing and leaves the stored file name
        /// unchanged.
        /// </summary>
        private void InvokeExportDatabase(List<int> projectIds)
        {
            if (ExportDatabase == null)
                throw new NotImplementedException();

            SaveFileDialog dialog = new SaveFileDialog();

            // The app data folder is created first because it can become the dialog's
            // InitialDirectory below.
            if(!Directory.Exists(BusinessLogic.SoftwareConfiguration.AppDataPath))
                Directory.CreateDirectory(BusinessLogic.SoftwareConfiguration.AppDataPath);

            dialog.Filter = BusinessLogic.SoftwareConfiguration.UdbFileFilter;
            // Reopens in the last export location. For a stored "C:\Data\p.udb" the dialog starts
            // in "C:\Data" with "p.udb" prefilled. If no name is stored, or that folder no longer
            // exists, it starts in the app data folder.
            if (Properties.Settings.Default.DatabaseExportFileName != "" && Directory.Exists(Path.GetDirectoryName(Properties.Settings.Default.DatabaseExportFileName)))
            {
                try
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.DatabaseExportFileName);
                    dialog.FileName = Path.GetFileName(Properties.Settings.Default.DatabaseExportFileName);
                }
                catch
                {
                    // Fallback used if splitting the stored path throws.
                    dialog.InitialDirectory = @"C:\";
                }
            }
            else
            {
                dialog.InitialDirectory = BusinessLogic.SoftwareConfiguration.AppDataPath;
            }
            // Lets the dialog append the filter's extension when the user types a name without
            // one.
            dialog.AddExtension = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is written to the settings object before the event is raised, so
                // the next export starts from it.
                Properties.Settings.Default.DatabaseExportFileName = dialog.FileName;
                ExportDatabase(dialog.FileName, projectIds);
            }
        }

        public event Action<string> ImportDatabase;
        /// <summary>
        /// Passes the file name straight to the presenter; no dialog or file check happens here.
        /// </summary>
        private void InvokeImportDatabase(string filename)
        {
            if (ImportDatabase == null)
                throw new NotImplementedException();

            ImportDatabase(filename);
        }

        public event Action<string, int, IEnumerable<byte>, ExportServiceMode> ExportYieldCsv;
        /// <summary>
        /// Forwards the target file, project, selected device addresses and export mode unchanged
        /// to the presenter.
        /// </summary>
        private void Invoke_ExportYieldCsv(string filename, int projectId, IEnumerable<byte> selectedAddresses, ExportServiceMode mode)
        {
            if (ExportYieldCsv == null)
                throw new NotImplementedException();

            ExportYieldCsv(filename, projectId, selectedAddresses, mode);
        }

        #endregion

        #region Device Information

        /// <summary>
        /// Both clicking and hovering over the information panel give it focus through the same
        /// handler.
        /// </summary>
        private void MainForm_DeviceInfoInit()
        {
            this.FlowLayoutPanel_Information.Click += new EventHandler(flowLayoutPanel_Information_Focus);
            this.FlowLayoutPanel_Information.MouseEnter += new EventHandler(flowLayoutPanel_Information_Focus);
        }

        void flowLayoutPanel_Information_Focus(object sender, EventArgs e)
        {
            this.FlowLayoutPanel_Information.Focus();
        }

        /// <summary>
        /// Entering the tab and changing tree checks both rebuild the information boxes from
        /// current device data.
        /// </summary>
        private void TabPage_Information_Entered(object sender, EventArgs e)
        {
            ShowUpdateDeviceData();
        }

        private void TabPage_Information_Left(object sender, EventArgs e)
        {
        }

        private void TabPage_Information_TreeViewCheckChanged(object sender, EventArgs e)
        {
            ShowUpdateDeviceData();
        }

        /// <summary>
        /// Opens the color editor for the current project's inverters only.
        /// Invoke_Devices_SaveSettings is attached as the OK handler just for this call and removed
        /// afterwards, so reopening the editor does not stack save handlers. Removing with a new
        /// delegate works because delegates compare equal by target and method.
        /// </summary>
        private void ToolStripMenuItem_Edit_Colors_Click(object sender, EventArgs e)
        {
            var inverters = Invoke_Devices_GetInfo(selectedProjectId).Where(i => i.IsInverter);
            devices_ColorEditor.OnOkClick += new Action<IEnumerable<DeviceEditViewModel>>(Invoke_Devices_SaveSettings);
            devices_ColorEditor.ShowDialog(inverters);
            devices_ColorEditor.OnOkClick -= new Action<IEnumerable<DeviceEditViewModel>>(Invoke_Devices_SaveSettings);
        }

        /// <summary>
        /// Rebuilds the information panel with one info box per non-virtual device. The panel and
        /// inverterInfoBoxList are cleared first, so an empty device list leaves an empty panel.
        /// </summary>
        public void DevicesUpdateView(IEnumerable<DeviceEditViewModel> devices)
        {
            this.FlowLayoutPanel_Information.Controls.Clear();
            // inverterInfoBoxList is a form field reused across calls; clearing it keeps boxes
            // from a previous project out of the height pass and AddRange below.
            inverterInfoBoxList.Clear();

            devices.Where(i => !i.IsVirtual).ToList().ForEach(d =>
            {

                StringBuilder infoText = new StringBuilder();
                infoText.AppendLine(UserServiceSoftware.Language.LanguageText.SERIAL_NUMBER + ":");
                infoText.AppendLine(d.SerialNumber);
                infoText.AppendLine("");
                infoText.AppendLine("Software:");
                // A null version list still writes its heading, followed by no entries.
                if (d.SoftwareVersions != null)
                {
                    d.SoftwareVersions.ToList().ForEach(sw => infoText.AppendLine(sw.ToString()));
                }
                infoText.AppendLine("");
                infoText.AppendLine("Hardware:");
                if (d.HardwareVersions != null)
                {
                    d.HardwareVersions.ToList().ForEach(sw => infoText.AppendLine(sw.ToString()));
                }

                // Country code lines are added only for inverters, in the form "code - name", with
                // the name taken from CountryCodeLookup.
                if (d.IsInverter)
                {
                    infoText.AppendLine("");
                    infoText.AppendLine(UserServiceSoftware.Language.LanguageText.COUNTRYCODE + ":");
                    infoText.AppendLine(String.Format("{0} - {1}", d.CountryCode, contracts.datacontracts.models.common.CountryCodeLookup.GetNameForCode(d.CountryCode)));

                }

                // The picture is chosen by device name and the group title comes from the device's
                // ToString.
                JalvalioInverterInfoBox i = new JalvalioInverterInfoBox()
                {
                    Image = DeviceImages.DeviceImages.Get(d.Name),
                    GroupBox_Inverter_Text = d.ToString(),
                    GroupBox_Info_Text = "Information",
                    TextBox_Info_Text = infoText.ToString()
                };

                inverterInfoBoxList.Add(i);
            });

            {
                // Two passes give every box the tallest box's height. For heights 120, 150 and
                // 135, all three become 150, so the flow layout lines up.
                int MaxHeight = 0;
                inverterInfoBoxList.ForEach(i => 
                {
                    if (MaxHeight < i.Height)
                        MaxHeight = i.Height;
                });

                inverterInfoBoxList.ForEach(i => 
                {
                    i.Height = MaxHeight;
                });
            }



            // All boxes are added in one AddRange call after sizing, rather than one at a time.
            this.FlowLayoutPanel_Information.Controls.AddRange(inverterInfoBoxList.ToArray());
        }

        public event Func<int, IEnumerable<DeviceEditViewModel>> Devices_GetInfo;
        /// <summary>
        /// Devices_GetInfo is a Func event; with several subscribers, the value returned is the
        /// last subscriber's.
        /// </summary>
        private IEnumerable<DeviceEditViewModel> Invoke_Devices_GetInfo(int projectId)
        {
            if (Devices_GetInfo == null)
                throw new NotImplementedException();
            return Devices_GetInfo(projectId);
        }

        public event Action<IEnumerable<DeviceEditViewModel>> Devices_SaveSettings;
        private void Invoke_Devices_SaveSettings(IEnumerable<DeviceEditViewModel> devices)
        {
            if (Devices_SaveSettings == null)
                throw new NotImplementedException();
            Devices_SaveSettings(devices);
        }
        #endregion Device Information

        #region Bootloader

        /// <summary>
        /// The multi-bar bootloading screen is owned by this form and must exist before
        /// BootloadingStarted or BootloadingProgress use it.
        /// </summary>
        private void MainForm_BootloaderInit()
        {
            BootloadingProgressScreen = new JalvalioMultiProgressScreen(this);
        }

        private void TabPage_Bootloader_TreeViewCheckChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the checked state of each child of the first tree root, then unchecks them all, so
        /// bootloading starts with no devices selected. The tree must have at least one root node,
        /// or Nodes[0] throws.
        /// </summary>
        private void TabPage_Bootloader_Entered(object sender, EventArgs e)
        {
            var nodeColl= this.ProjectTreeView.Nodes[0].Nodes;
            lastTreeCheckedConfiguration = new List<bool>();
            foreach (TreeNode node in nodeColl)
            {
                lastTreeCheckedConfiguration.Add(node.Checked);
                node.Checked = false;
            }
        }

        /// <summary>
        /// Restores the check states saved on entering. The loop stops at the shorter of the two
        /// counts: with 3 saved states and 5 nodes, only the first 3 are set, and with fewer nodes
        /// the extra saved states are ignored.
        /// </summary>
        private void TabPage_Bootloader_Left(object sender, EventArgs e)
        {
            for (int i = 0; i < this.ProjectTreeView.Nodes[0].Nodes.Count && i < lastTreeCheckedConfiguration.Count; i++)
            {
                // Check states are restored by index; nodes added while on the tab (a scan) keep
                // their own state.
                this.ProjectTreeView.Nodes[0].Nodes[i].Checked = lastTreeCheckedConfiguration[i];
            }
        }

        

        private void Button_Bootloader_OpenFile_Click(object sender, EventArgs e)
        {
            // Only notifies the presenter; the file choice itself comes back through
            // BootloadingShowOpenFileDialog.
            InvokeBootloadingOpenFile();
        }

        /// <summary>
        /// Event occurs after pressing the start update button in View
        /// calls presenter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Bootloader_StartUpdate_Click(object sender, EventArgs e)
        {
            // Passes the addresses of the devices currently selected to the presenter's start
            // handler.
            BootloadingStart(GetSelectedDeviceAddresses());
        }

        /// <summary>
        /// Lists the packages found in the opened file as index, name and version, with the index
        /// counting from 0. The start button is enabled only if there is at least one package. The
        /// selection is cleared so no row starts highlighted.
        /// </summary>
        public void BootloadindShowContent(IEnumerable<BootloadingFileInfo> contents)
        {
            int counter = 0;
            DataGridView_BootloaderPackages.Rows.Clear();
            contents.ToList().ForEach(x =>
                {
                    DataGridView_BootloaderPackages.Rows.Add(new string[3]{ counter.ToString(), x.Name, x.Version});
                    counter++;
                });
            Button_Bootloader_StartUpdate.Enabled = contents.Any();
            DataGridView_BootloaderPackages.ClearSelection();
        }

        /// <summary>
        /// Called if the bootloading procedere was started
        /// Will add the progres screen
        /// </summary>
        public void BootloadingStarted()
        {
            BootloadingProgressScreen.Text = "Bootloading";
            BootloadingProgressScreen.Text_AbortButton = UserServiceSoftware.Language.LanguageText.DIALOG_ABORT;
            // Abort is subscribed before the modal screen is shown, and BootloadingFinished
            // unsubscribes it, so runs do not pile up abort handlers.
            BootloadingProgressScreen.OnAbort += InvokeBootloadingAbort;
            BootloadingProgressScreen.ShowModal();
        }

        /// <summary>
        /// Maps each bootloader state to the screen. Running states add a log line. Progress and
        /// success update the file, device and total bars. Aborted does nothing. Failures first ask
        /// the presenter to abort and then show a warning. States not listed fall through without
        /// any action.
        /// </summary>
        public void BootloadingProgress(BootloadingServiceState state, string content, double progressFile, double progressDevice, double progressTotal)
        {
            switch (state)
            {
                    
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_RUNNING:
                    BootloadingProgressScreen.AddLogText(UserServiceSoftware.Language.LanguageText.PROCESSING + " " + content);
                    break;
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_PROGRESS:
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_SUCCESS:
                    BootloadingProgressScreen.Progress1 = progressFile;
                    BootloadingProgressScreen.Progress2 = progressDevice;
                    BootloadingProgressScreen.Progress3 = progressTotal;
                    break;
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_ABORTED:
                    break;
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_FAILED:
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_ERROR:
                    // The abort request is raised before the warning box, so the presenter can
                    // stop the run while the user reads the message.
                    InvokeBootloadingAbort(this, null);

                    JalvalioMessageBox.ShowDialog(UserServiceSoftware.Language.LanguageText.ERROR_BOOTLOADER_CONNECT_MESSAGE,
                        UserServiceSoftware.Language.LanguageText.ERROR_BOOTLOADER_CONNECT_TITLE,
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        UserServiceSoftware.Language.LanguageText.BUTTON_OK,
                        UserServiceSoftware.Language.LanguageText.BUTTON_CANCEL);

                    break;
                case BootloadingServiceState.BOOTLOADINGSERVICESTATE_PACKET_INCOMPATIBLE:
                    InvokeBootloadingAbort(this, null);

                    JalvalioMessageBox.ShowDialog(UserServiceSoftware.Language.LanguageText.ERROR_BOOTLOADER_PACKET_INCOMPATIBLE_MESSAGE,
                        UserServiceSoftware.Language.LanguageText.ERROR_BOOTLOADER_PACKET_INCOMPATIBLE_TITLE,
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning,
                        UserServiceSoftware.Language.LanguageText.BUTTON_OK,
                        UserServiceSoftware.Language.LanguageText.BUTTON_CANCEL);

                    break;
            }

            // Forces an immediate repaint so the bars and log show the latest values at once.
            this.Refresh();
        }

        public void BootloadingFinished(BootloadingServiceState state)
        {
            // Picks the message: success gives the success text, no devices selected gives its own
            // text, and every other state gives the failure text. Only success gets the
            // information icon.
            String message = state == BootloadingServiceState.BOOTLOADINGSERVICESTATE_SUCCESS ? UserServiceSoftware.Language.LanguageText.MESSAGE_BOOTLAODING_SUCCESSFUL : (state == BootloadingServiceState.BOOTLOADINGSERVICESTATE_NODEVICESSELECTED) ? UserServiceSoftware.Language.LanguageText.DIALOG_MESSAGE_NODEVICESSELECTED : UserServiceSoftware.Language.LanguageText.MESSAGE_BOOTLOADING_FAILED;
            MessageBoxIcon icon = state == BootloadingServiceState.BOOTLOADINGSERVICESTATE_SUCCESS ? MessageBoxIcon.Information : MessageBoxIcon.Warning;

            this.BootloadingProgressScreen.Hide();
            BootloadingProgressScreen.OnAbort -= InvokeBootloadingAbort;

            // An aborted run closes silently; every other outcome shows the summary box.
            if (state != BootloadingServiceState.BOOTLOADINGSERVICESTATE_ABORTED)
            {
                JalvalioMessageBox.ShowDialog(message, UserServiceSoftware.Language.LanguageText.MESSAGE_BOOTLOADING_TITLE, MessageBoxButtons.OK, icon, 
                    UserServiceSoftware.Language.LanguageText.BUTTON_OK,
                        UserServiceSoftware.Language.LanguageText.BUTTON_CANCEL);
            }
        }

        /// <summary>
        /// The dialog's result is not checked, so the caller gets whatever FileName holds after the
        /// dialog closes.
        /// </summary>
        public String BootloadingShowOpenFileDialog(String fileFilter)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = fileFilter;
            openFileDialog.ShowDialog();
            return openFileDialog.FileName;
        }

        /// <summary>
        /// Event occours if open button pressed
        /// </summary>
        public event Action BootloadingOpenFile;

        private void InvokeBootloadingOpenFile()
        {
            if (BootloadingOpenFile == null)
                throw new NotImplementedException();

            BootloadingOpenFile();
        }

        public event Action<IEnumerable<Byte>> BootloadingStart;

        private void InvokeBootloadingStart(IEnumerable<Byte> addressesToProcess)
        {
            if (BootloadingStart == null)
                throw new NotImplementedException();

            BootloadingStart(addressesToProcess);
        }

        public event Action BootloadingAbort;

        private void InvokeBootloadingAbort(object sender, EventArgs e)
        {
            if (BootloadingAbort == null)
                throw new NotImplementedException();

            BootloadingAbort();
        }

        #endregion

        #region EnergyManager

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription even if this init
        /// runs more than once; removing a handler that is not attached does nothing.
        /// </summary>
        void Tab_Page_EnergyManager_Init()
        {
            // Redundans behandeln
            TabContent_SEM.VisibleChanged -= TabPage_EnergyManager_VisibilityChanged;
            TabContent_SEM.VisibleChanged += TabPage_EnergyManager_VisibilityChanged;
        }

        private void TabPage_EnergyManager_Entered(object sender, EventArgs e)
        { }

        private void TabPage_EnergyManager_Left(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// VisibleChanged fires on both show and hide, so the view is reloaded only when the
        /// content becomes visible.
        /// </summary>
        private void TabPage_EnergyManager_VisibilityChanged(object sender, EventArgs e)
        {
            if (TabContent_SEM.Visible == true)
            {
                Invoke_EnergyManagerUpdateView(selectedProjectId);
            }
        }

        private void TabPage_EnergyManager_TreeViewCheckChanged(object sender, EventArgs e)
        {
            // Tree check changes reload energy manager data only while its tab content is visible,
            // so checks made on other tabs do not trigger a load.
            if (TabContent_SEM.Visible == true)
            {
                Invoke_EnergyManagerUpdateView(selectedProjectId);
            }
        }

        private void SEMButtonSend_Click(object sender, EventArgs e)
        {
            // Send stores the current mode and settings and then transmits them to the device.
            EnergyManager_StoreAndSend(true);
        }

        private void SEMButtonReceive_Click(object sender, EventArgs e)
        {
            // Receive asks the presenter to read the device; the result comes back through
            // Finished.
            Invoke_EnergyManagerRead(selectedProjectId);
        }

        private void SEMRadioButton_EnergyManagerMode_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            // Checking one radio also raises this event for the radio being unchecked, so only the
            // newly checked one continues, and the model is stored once per change.
            if (rb.Checked != true)
            {
                return;
            }

            // A mode change is stored but not transmitted; Send is still needed to write it to the
            // device.
            EnergyManager_StoreAndSend(false);
        }

        public event Action<int, EnergyManagerViewEditModel> EnergyManagerStoreModel;
        /// <summary>
        /// Each of these Invoke helpers puts its event name in the exception, which shows which
        /// subscription is missing.
        /// </summary>
        private void Invoke_EnergyManagerStoreModel(int projectId, EnergyManagerViewEditModel model)
        {
            if (EnergyManagerStoreModel == null)
                throw new NotImplementedException("EnergyManagerStoreModel");
            EnergyManagerStoreModel(projectId, model);
        }

        public event Action<int> EnergyManagerShow;
        private void Invoke_EnergyManagerUpdateView(int projectId)
        {
            if (EnergyManagerShow == null)
                throw new NotImplementedException("EnergyManagerShow");
            EnergyManagerShow(projectId);
        }

        public event Action<int, EnergyManagerViewEditModel> EnergyManagerTransmit;
        private void Invoke_EnergyManagerTransmit(int projectId, EnergyManagerViewEditModel model)
        {
            if (EnergyManagerTransmit == null)
                throw new NotImplementedException("EnergyManagerTransmit");
            EnergyManagerTransmit(projectId, model);
        }

        public event Action<int> EnergyManagerRead;
        private void Invoke_EnergyManagerRead(int projectId)
        {
            if (EnergyManagerRead == null)
                throw new NotImplementedException("EnergyManagerRead");
            EnergyManagerRead(projectId);
        }

        /// <summary>
        /// Keeps the model for later stores, then sets the tab from it. The mode radios and the
        /// Send button are enabled only when a model exists, and a null model stops after the
        /// button setup with empty content. Otherwise the radio matching Mode is checked and its
        /// settings screen is shown.
        /// </summary>
        private void ShowData(EnergyManagerViewEditModel model)
        {
            energyManagerModel = model;

                GroupBox_EnergyManager_Content.Controls.Clear();

                // Nur SEMs haben Mode
                RadioButton_EnergyManagerMode_RelaisControl.Enabled = model != null;
                RadioButton_EnergyManagerMode_PowerManagement.Enabled = model != null;
                RadioButton_EnergyManagerMode_ForewardRippleInformation.Enabled = model != null;
                RadioButton_EnergyManagerMode_EasyBox.Enabled = model != null;

                // The first non-inverter device of the project is treated as the energy manager;
                // with none, Send and Receive stay disabled.
                var energyManagerDevice = Invoke_Devices_GetInfo(selectedProjectId).Where(i => !i.IsInverter).FirstOrDefault();

                bool energyManagerPresent = energyManagerDevice != null;
                bool energyManagerIsVirtual = energyManagerDevice != null && energyManagerDevice.IsVirtual;
                // Port availability is queried here, each time the data is shown.
                bool communicationPortAvailable = this.InvokeCommunicationPortAvailbale();

                // Send and receive need a non-inverter device that is not virtual, plus an
                // available communication port; send also needs settings to send.
                Button_EnergieManager_Receive.Enabled = energyManagerPresent && !energyManagerIsVirtual && communicationPortAvailable;
                Button_EnergieManager_Send.Enabled = model != null && energyManagerPresent && !energyManagerIsVirtual && communicationPortAvailable;

                if (model == null)
                {
                    return;
                }

                // The default branch covers FreeRelayControl and any other Mode value, so an
                // unknown mode shows the relay screen.
                switch (model.Mode)
                {
                    //PowerManager = 0,
                    case EnergyManagerMode.PowerManager:
                        RadioButton_EnergyManagerMode_PowerManagement.Checked = true;
                        break;

                    //Ripple control receiver = 2,
                    case EnergyManagerMode.RippleControlreceiver:
                        RadioButton_EnergyManagerMode_ForewardRippleInformation.Checked = true;
                        break;

                    //EasyBox = 3,
                    case EnergyManagerMode.EasyBox:
                        RadioButton_EnergyManagerMode_EasyBox.Checked = true;
                        break;

                    //FreeRelayControl = 1,
                    default:
                        RadioButton_EnergyManagerMode_RelaisControl.Checked = true;
                        break;
                }

                // Every Show_ method clears the group box before adding its control, so if several
                // radios were checked, the last one run here would win.
                if (RadioButton_EnergyManagerMode_EasyBox.Checked)
                    Show_EasyBoxScreen(model);

                if (RadioButton_EnergyManagerMode_ForewardRippleInformation.Checked)
                    Show_RippleControlScreen(model);

                if (RadioButton_EnergyManagerMode_PowerManagement.Checked)
                    Show_PowerManagerScreen(model);

                if (RadioButton_EnergyManagerMode_RelaisControl.Checked)
                    Show_RelaisControlScreen(model);
        }

        /// <summary>
        /// Opens the shared progress screen for an energy manager read or send, titled with the
        /// energy manager text.
        /// </summary>
        public void Started()
        {
            progressScreen.Text = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_ENERGYMANAGER;
            progressScreen.Text_AbortButton = UserServiceSoftware.Language.LanguageText.DIALOG_ABORT;

            progressScreen.ShowModal();
        }

        /// <summary>
        /// Hides the progress screen and shows whatever model the presenter returned, even on
        /// failure, so the buttons and radios are recalculated. An error box follows only when
        /// success is false.
        /// </summary>
        public void Finished(bool success, EnergyManagerViewEditModel model)
        {
            progressScreen.Hide();

            ShowData(model);

            if (success != true)
                JalvalioMessageBox.ShowDialog(UserServiceSoftware.Language.LanguageText.ERROR_COMMUNICATION_MESSAGE, "Energy Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The power manager control binds to the whole model; the ripple and relay screens bind
        /// only to model.Derating and model.Relais.
        /// </summary>
        void Show_PowerManagerScreen(EnergyManagerViewEditModel model)
        {
            var c = new SEM_PowerManagerControl()
            {
                TextCheckboxActivateRelais = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_CHECKBOX_ACTIVATERELAIS,
                TextLabelPulsesPerkWh = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_PULSESPERKWH,
                TextLabelSwitchThreshold = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_SWITCH_THRESHOLD,
                TextLabelSwitchDelay = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_SWITCH_DELAY,
                TextLabelSwitchOnLatency = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_SWITCH_LATENCY,
                TextGroupBoxSwitchOnParameters = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_GROUPBOX_SWITCHONPARAMETERS,
                TextGroupBoxSwitchOffParameters = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_GROUPBOX_SWITCHOFFPARAMETERS,
                TextLabelPowerLimit = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_POWERLIMIT,
                TextGroupBoxPowerMeasurement = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_GROUPBOX_POWER_MEASUREMENT,
                TextMeasurementModeCaption = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE,
                TextMeasurementModeComboboxItem_FeedIn = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE_FEEDIN,
                TextMeasurementModeComboboxItem_OwnConsumption = UserServiceSoftware.Language.LanguageText.TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE_OWNCONSUMPTION,
                Dock = DockStyle.Fill,
                DataSource = model
            };

            this.GroupBox_EnergyManager_Content.Controls.Clear();
            this.GroupBox_EnergyManager_Content.Controls.Add(c);
        }

        void Show_RippleControlScreen(EnergyManagerViewEditModel model)
        {
            var c = new SEM_RippleControlControl()
            {
                Dock = DockStyle.Fill,
                DataSource = model.Derating
            };

            this.GroupBox_EnergyManager_Content.Controls.Clear();
            this.GroupBox_EnergyManager_Content.Controls.Add(c);
        }

        void Show_RelaisControlScreen(EnergyManagerViewEditModel model)
        {
            var c = new SEM_RelaisControlControl()
            {
                Dock = DockStyle.Fill,
                DataSource = model.Relais
            };

            this.GroupBox_EnergyManager_Content.Controls.Clear();
            this.GroupBox_EnergyManager_Content.Controls.Add(c);
        }

        void Show_EasyBoxScreen(EnergyManagerViewEditModel model)
        {
        }

        #region Helper
        /// <summary>
        /// Copies the checked radio back into energyManagerModel.Mode, stores the model, and
        /// transmits it only when asked. It works on the model kept by the last ShowData; if no
        /// radio is checked, Mode stays unchanged. Storing always comes before transmitting.
        /// </summary>
        private void EnergyManager_StoreAndSend(bool transmit)
        {
            if (RadioButton_EnergyManagerMode_EasyBox.Checked)
                energyManagerModel.Mode = EnergyManagerMode.EasyBox;
            else if (RadioButton_EnergyManagerMode_ForewardRippleInformation.Checked)
                energyManagerModel.Mode = EnergyManagerMode.RippleControlreceiver;
            else if (RadioButton_EnergyManagerMode_PowerManagement.Checked)
                energyManagerModel.Mode = EnergyManagerMode.PowerManager;
            else if (RadioButton_EnergyManagerMode_RelaisControl.Checked)
                energyManagerModel.Mode = EnergyManagerMode.FreeRelayControl;

            Invoke_EnergyManagerStoreModel(selectedProjectId, energyManagerModel);

            if (transmit)
            {
                Invoke_EnergyManagerTransmit(selectedProjectId, energyManagerModel);
            }
        }

        #endregion helper
        #endregion

        /// <summary>
        /// The selected project id is read from and written to LastSolarProjectID in application
        /// settings, so every tab in this file uses the same current project.
        /// </summary>
        int selectedProjectId
        {
            get { return Properties.Settings.Default.LastSolarProjectID; }
            set { Properties.Settings.Default.LastSolarProjectID = value; }
        }
    }
}
