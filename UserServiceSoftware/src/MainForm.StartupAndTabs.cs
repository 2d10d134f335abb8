/*
 * Sets up and runs the main window. The constructor picks the branding and loads the country-code
 * lookup. MainForm_Load removes optional tabs, shows a splash screen that carries the deferred
 * initialisation, and then restores the window geometry that MainForm_FormClosed saves. Tab
 * switches go through one handler: it calls the leaving tab's _Left method and the entering tab's
 * _Entered method, then moves the single shared ProjectTreeView into the new tab's content panel.
 * Tree check changes are routed to the current tab in the same way. Helpers read checked device
 * addresses from the tree and switch the communication buttons on or off as a group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading.Tasks;
using System.IO;
using System.Globalization;

using BusinessLogic;

using contracts.contracts.inverter;
using contracts.contracts.communicationPort;
using contracts.datacontracts.models.common;

using Jalvalio.ControlLibrary;
using Jalvalio.TeeChartExtension;

using UserServiceSoftware.OemBranding;
using UserServiceSoftware.Language;
using UserServiceSoftware.View.ComPortView;
using UserServiceSoftware.View.SolarProjectView;


namespace UserServiceSoftware.View
{
    public partial class MainForm : JalvalioForm
        , YieldRS485View.IYieldRs485View
        , YieldDataView.IYieldDataView
        , SolarProjectView.ISolarProjectView
        , ComPortView.ICommunicationPortView
        , CountryCodeView.ICountryCodeView
        , MeasurementView.IMeasurementView
        , InvertersFindView.IInvertersFindView
        , ExportImportView.IExportImportView
        , DevicesView.IDevicesView
        , BootloadingView.IBootloadingView
        , EnergyManager.IEnergyManagerView
        , ErrorLogView.IErrorLogView
    {

        /// <summary>
        /// Tasks that read out device data from inverters
        /// </summary>
        private System.Threading.Tasks.Task yieldWorkerTask = null;

        private JalvalioMultiProgressScreen BootloadingProgressScreen = null;

        /// <summary>
        /// Chooses the branding object from SoftwareConfiguration.OemType and takes the window icon
        /// from it, then loads the country-code descriptions. This runs before any handler is wired
        /// up. The branding set here is later used by MainForm_Load for the title and the splash
        /// screen.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            if (SoftwareConfiguration.OemType == OemTypes.QuariLin)
            {
                this.OemBranding = new UserServiceSoftware.OemBranding.QuariLin.OemBrandingQuariLin();
                this.Icon = this.OemBranding.UniversalIcon;
            }
            else if (SoftwareConfiguration.OemType == OemTypes.FenriMex)
            {
                this.OemBranding = new UserServiceSoftware.OemBranding.FenriMex.OemBrandingFenriMex();
                this.Icon = this.OemBranding.UniversalIcon;
            }
            else
            {
                // Any OEM type other than the two checked above falls through to this branding.
                // Here the icon also depends on ProductType: the service icon for ServiceSoftware,
                // the user icon for every other product type.
                this.OemBranding = new UserServiceSoftware.OemBranding.Jalvalio.OemBrandingJalvalio();
                if (SoftwareConfiguration.ProductType == ProductTypes.ServiceSoftware)
                {
                    this.Icon = this.OemBranding.ServiceSoftwareIcon;
                }
                else
                {
                    this.Icon = this.OemBranding.UserSoftwareIcon;
                }
            }

            PictureBox_Logo.Image = this.OemBranding.OemLogo;

            // The XML file is looked up in the folder of the running executable, not in the
            // current working directory. So the lookup finds it no matter where the program was
            // started from.
            CountryCodeLookup.Initialize(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "CountryCodeDescription.xml"));
        }

        /// <summary>
        /// Initialisation work that needs to be done when the form is first shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoInitialisationWork(object sender, EventArgs e)
        {
            // Inform the ComponentResourceManager about the current culture
            this.Language = new LanguageManager(new Action<LanguageManager>(OnCultureChanged)
                , UserServiceSoftware.Properties.Settings.Default.UserCulture
                );

            // The language menu is built right after the manager exists, because each menu item
            // reads the manager's culture list and its current culture to decide which item is
            // checked.
            this.Language_AttachAvailable(this.Language);

            // initialise user controls
            this.progressScreen = new JalvalioProgressScreen(this);

            // The port selector gets its port list and current selection through these delegates.
            // It has no port logic of its own.
            this.comPortSelector = new ComPortSelector();
            this.comPortSelector.OnSelected += InvokeCommunicationPortSelect;
            this.comPortSelector.GetPorts += InvokeCommunicationPortsGet;
            this.comPortSelector.GetSelected += InvokeCommunicationPortSelected;


            this.solarProjectSelector = new SolarProjectSelector();
            this.inverterInfoBoxList = new List<JalvalioInverterInfoBox>();
            this.inverterMeasureBoxList = new List<JalvalioInverterMeasurementBox>();

            inverterInfoBoxList.ForEach(itb => itb.GroupBox_Info_Text = "Information");

            // ProjectSelect clears and refills the views for the stored project id and asks to
            // select the Information tab. The SelectedIndexChanged handler is not attached yet at
            // this point, so that selection raises no tab events.
            this.ProjectSelect(this.selectedProjectId);

            // Communication buttons start disabled. EnableCommunicationControls is the only method
            // here that turns them back on.
            this.DisableCommunicationControls();

            this.CommunicationPortsUpdate();

            this.ProjectTreeView.AfterCheck += this.treeView_AfterCheck;

            // The handler is attached only after the initial project load. Because of this, the
            // explicit call further down is what runs the first _Entered method.
            TabControl_MainForm.SelectedIndexChanged += this.TabControl_MainForm_SelectedIndexChanged;

            this.MainForm_DeviceInfoInit();
            this.MainForm_ExportImportInit();
            this.MainForm_MeasurementsInit();
            this.MainForm_BootloaderInit();
            this.Mainform_YieldInit();


            // A manual call with a null EventArgs. lastSelectedTab is still "none", so no _Left
            // method runs. Only the current tab's _Entered method runs, and the tree view is
            // placed into that tab.
            this.TabControl_MainForm_SelectedIndexChanged(this.TabControl_MainForm, null);

            Tab_Page_EnergyManager_Init();
        }


        private void MainForm_Load(object sender, EventArgs e)
        {
            // The designer size becomes the minimum size. This is set before the saved size is
            // restored, so a stored size cannot shrink the window below the layout size.
            this.MinimumSize = this.Size;
            this.Text = OemBranding.CompanyProduct + " " + SoftwareConfiguration.ProductName + " " + SoftwareConfiguration.AppVersionString;

            // The optional tabs are removed before the splash screen runs the initialisation. The
            // first manual tab-change call therefore only ever sees tabs that remain. A removed
            // tab can never become the selected one.
            if (SoftwareConfiguration.SemTabVisible == false)
            {
                TabControl_MainForm.TabPages.RemoveByKey("TabPage_SEM");
            }
            if (SoftwareConfiguration.CountryCodeTabVisible == false)
            {
                TabControl_MainForm.TabPages.RemoveByKey("TabPage_CountryCode");
                ToolStripMenuItem_File_Import_CountryCode_Update.Visible = false;
            }
                
            SplashScreen splash = new SplashScreen(OemBranding.SplashScreenIamge, OemBranding.CompanyProduct, SoftwareConfiguration.ProductName, SoftwareConfiguration.AppVersionString);
            // The splash screen is given DoInitialisationWork through its event and is shown
            // modally. Everything below runs only after the dialog closes.
            splash.DoInitialisationWork += this.DoInitialisationWork;
            splash.ShowDialog();

            // restore application window size (to last known state)
            if (UserServiceSoftware.Properties.Settings.Default.WindowSize.Height > 0)
            {
                this.Size = UserServiceSoftware.Properties.Settings.Default.WindowSize;
            }
            this.WindowState = (UserServiceSoftware.Properties.Settings.Default.Maximized)
                ? FormWindowState.Maximized : FormWindowState.Normal;

            // Only a positive saved X is restored. A saved position at X 0 or to the left of it
            // keeps the default location.
            if (UserServiceSoftware.Properties.Settings.Default.WindowPosition.X > 0)
            {
                this.Location = UserServiceSoftware.Properties.Settings.Default.WindowPosition;
            }
        }

        /// <summary>
        /// Fill language menu
        /// </summary>
        /// <param name="lm"></param>
        private void Language_AttachAvailable(LanguageManager lm)
        {
            // The menu is cleared first, so calling this again does not add duplicate culture
            // entries.
            this.ToolStripMenuItem_Edit_Settings_Language.DropDownItems.Clear();

            foreach (var availableCulture in lm.AvailableCultures)
            {
                ToolStripMenuItem mi;
                string text = availableCulture.DisplayName;
                // The culture's CompareInfo name is used as the tag. The click handler passes it
                // to SetCulture, and it is compared with CultureDescriptor to mark the active
                // item. For example, with three available cultures the menu gets three items, and
                // at most one of them starts checked.
                string tag = availableCulture.CompareInfo.Name;
                mi = new ToolStripMenuItem(
                    text: text,
                    image: null,
                    onClick: (sender, e) => {
                        // The tag set on the item below is read back here. Then every item is
                        // unchecked and only the clicked one is checked again, so exactly one
                        // language stays marked after a click.
                        this.Language.SetCulture((sender as ToolStripMenuItem).Tag as string);
                        foreach (ToolStripMenuItem item in this.ToolStripMenuItem_Edit_Settings_Language.DropDownItems)
                        {
                            item.Checked = false;
                        }
                        (sender as ToolStripMenuItem).Checked = true;

                        // btw, update some stuff that can't be updated with IResourceManager + Binding
                        ShowUpdateSolarProject();

                        ShowUpdateDeviceData();
                    }
                    );
                mi.Tag = tag;
                mi.Text = text;
                mi.Checked = (tag == lm.CultureDescriptor);

                this.ToolStripMenuItem_Edit_Settings_Language.DropDownItems.Add(mi);
            }
        }

        /// <summary>
        /// Stores size, position and maximized state in the user settings and saves them.
        /// MainForm_Load reads these values back at the next start.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // save application window size
            UserServiceSoftware.Properties.Settings.Default.WindowSize = this.Size;
            UserServiceSoftware.Properties.Settings.Default.WindowPosition = this.Location;
            UserServiceSoftware.Properties.Settings.Default.Maximized = this.WindowState == FormWindowState.Maximized;
            UserServiceSoftware.Properties.Settings.Default.Save();
        }



        /// <summary>
        /// Selects a project in the project view
        /// </summary>
        /// <param name="id">Solar project id</param>
        private void ProjectSelect(int id)
        {
            this.selectedProjectId = id;
            this.Update_SolarProjectView(id);
            this.Mainform_YieldInit();

            // Any exception from selecting the Information tab is swallowed. The project switch
            // itself has already happened by then and stays in effect.
            try
            {
                this.TabControl_MainForm.SelectTab(this.TabPage_Information);
            }
            catch
            {}
        }

        private void ToolStripMenuItem_Help_About_Click(object sender, EventArgs e)
        {
            // The about box is shown modally and disposed as soon as it closes.
            JalvalioAboutBox aboutBox = new JalvalioAboutBox();
            aboutBox.ShowDialog();
            aboutBox.Dispose();
        }

        /// <summary>
        /// Holds the name of the tab whose _Left method is due next. The start value "none" matches
        /// no case, so the first change runs no _Left method.
        /// </summary>
        private string lastSelectedTab = "none";
        /// <summary>
        /// Runs on every tab change and once by hand from DoInitialisationWork. The _Left method
        /// runs only when the tab name really changed. The _Entered method and the project refresh
        /// run on every call.
        /// </summary>
        private void TabControl_MainForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabControl = this.TabControl_MainForm;
            // This start value only satisfies definite assignment. Each case of the second switch
            // that does not throw overwrites it.
            JalvalioTabContent JalvalioTabContentProject = this.TabContent_Information;

            if (this.lastSelectedTab != tabControl.SelectedTab.Name)
            {
                switch (lastSelectedTab)
                {
                    case "TabPage_Information":
                        this.TabPage_Information_Left(sender, e);
                        break;
                    case "TabPage_Yield":
                        this.TabPage_Yield_Left(sender, e);
                        break;
                    case "TabPage_Bootloader":
                        this.TabPage_Bootloader_Left(sender, e);
                        break;
                    case "TabPage_MeasurementValues":
                        this.TabPage_MeasurementValues_Left(sender, e);
                        break;
                    case "TabPage_CountryCode":
                        this.TabPage_CountryCode_Left(sender, e);
                        break;
                    case "TabPage_ErrorLog":
                        this.TabPage_ErrorLog_Left(sender, e);
                        break;
                    case "TabPage_SEM":
                        this.TabPage_EnergyManager_Left(sender, e);
                        break;
                }
                // The name is updated after the _Left call. A _Left method that reads
                // lastSelectedTab still sees its own tab.
                this.lastSelectedTab = tabControl.SelectedTab.Name;
            }

            this.ShowUpdateSolarProject();

            switch (tabControl.SelectedTab.Name)
            {
                case "TabPage_Information":
                    JalvalioTabContentProject = this.TabContent_Information;
                    this.TabPage_Information_Entered(sender, e);
                    break;
                case "TabPage_Yield":
                    JalvalioTabContentProject = this.TabContent_Yield;
                    this.TabPage_Yield_Entered(sender, e);
                    break;
                case "TabPage_Bootloader":
                    JalvalioTabContentProject = this.TabContent_Bootloader;
                    this.TabPage_Bootloader_Entered(sender, e);
                    break;
                case "TabPage_MeasurementValues":
                    JalvalioTabContentProject = this.TabContent_MeasurementValues;
                    this.TabPage_MeasurementValues_Entered(sender, e);
                    break;
                case "TabPage_CountryCode":
                    JalvalioTabContentProject = this.TabContent_CountryCode;
                    this.TabPage_CountryCode_Entered(sender, e);
                    break;
                case "TabPage_ErrorLog":
                    JalvalioTabContentProject = this.TabContent_ErrorLog;
                    this.TabPage_ErrorLog_Entered(sender, e);
                    break;
                case "TabPage_SEM":
                    JalvalioTabContentProject = this.TabContent_SEM;
                    this.TabPage_EnergyManager_Entered(sender, e);
                    break;
                default:
                    // A tab name with no case here stops the switch with an exception. A new tab
                    // page needs a case in this switch and in treeView_AfterCheck.
                    throw new NotImplementedException("TabControl.SelectedIndexChanged");
            }

            // There is only one project tree view. It is moved into the content panel of whichever
            // tab is active and filled there, so every tab shows the same checked selection.
            this.ProjectTreeView.Parent = JalvalioTabContentProject.PanelContentProject;
            this.ProjectTreeView.BringToFront();
            this.ProjectTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {

            // Check changes are sent only to the tab that is visible at the moment. Tabs that are
            // not shown get no notice and must read the tree again when they are entered.
            switch (TabControl_MainForm.SelectedTab.Name)
            {
                case "TabPage_Information":
                    this.TabPage_Information_TreeViewCheckChanged(sender, e);
                    break;
                case "TabPage_Yield":
                    this.TabPage_Yield_TreeViewCheckChanged(sender, e);
                    break;
                case "TabPage_Bootloader":
                    this.TabPage_Bootloader_TreeViewCheckChanged(sender, e);
                    break;
                case "TabPage_MeasurementValues":
                    this.TabPage_MeasurementValues_TreeViewCheckChanged(sender, e);
                    break;
                case "TabPage_CountryCode":
                    this.TabPage_CountryCode_TreeViewCheckChanged(sender, e);
                    break;
                case "TabPage_ErrorLog":
                    this.TabPage_ErrorLog_TreeViewCheckChanged(sender, e);
                    break;
                case "TabPage_SEM":
                    this.TabPage_EnergyManager_TreeViewCheckChanged(sender, e);
                    break;
                default:
                    throw new NotImplementedException("treeview.AfterCheck");

            }
        }

        private void DisplayCommunicationErrorMessageBox()
        {

            JalvalioMessageBox.ShowDialog(LanguageText.ERROR_COMMUNICATION_MESSAGE, LanguageText.ERROR_COMMUNICATION_TITLE, MessageBoxIcon.Error);
        }

        private void DisplayDatabaseErrorMessageBox()
        {
            JalvalioMessageBox.ShowDialog(LanguageText.ERROR_DATABASE_MESSAGE, LanguageText.ERROR_DATABASE_TITLE, MessageBoxIcon.Error);
        }

        private void DisplayNoResponseLogText()
        {
            // Writes into progressScreen. That screen is created in DoInitialisationWork, so this
            // must not be called before the initialisation has run.
            this.progressScreen.AddLogText(LanguageText.ERROR_NO_RESPONSE_MESSAGE, JalvalioControlCommon.ErrorColor);
        }

        /// <summary>
        /// Get the addresses of all selected devices
        /// </summary>
        /// <returns></returns>
        private IEnumerable<byte> GetSelectedDeviceAddresses()
        {
            // Only the direct children of the first root node count as devices. Nodes without a
            // Tag are skipped. With an empty tree the result is an empty sequence.
            if (ProjectTreeView.Nodes.Count == 0) return Enumerable.Empty<byte>();

            var checkedDevices = ProjectTreeView.Nodes[0].Nodes.Cast<TreeNode>()
                .Where(n => n.Checked && n.Tag != null)
                .Select(n => n.Tag as DeviceEditViewModel);
            // The query is deferred. The tree's check states are read when the caller enumerates
            // the result, not when this method returns.
            return checkedDevices.Select(i => i.Address);
        }

        /// <summary>
        /// Get the addresses of all checked inverters
        /// </summary>
        /// <returns></returns>
        private IEnumerable<byte> GetSelectedInvertersAddresses()
        {
            if (ProjectTreeView.Nodes.Count == 0) return Enumerable.Empty<byte>();
            
            var checkedDevices = ProjectTreeView.Nodes[0].Nodes.Cast<TreeNode>()
                .Where(n => n.Checked && n.Tag != null)
                .Select(n => n.Tag as DeviceEditViewModel);
            // The same as GetSelectedDeviceAddresses, but keeps only devices whose IsInverter flag
            // is set.
            return checkedDevices.Where(i => i.IsInverter).Select(i => i.Address);
        }

        /// <summary>
        /// Returns whether the project is selected
        /// </summary>
        /// <returns></returns>
        private bool PlantSelected()
        {
            if (ProjectTreeView.Nodes.Count == 0) return false;

            // The check state of the root node is the plant-selected flag. An empty tree counts as
            // not selected.
            return ProjectTreeView.Nodes[0].Checked;
        }


        /// <summary>
        /// Closes the form by quitting the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_File_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enables the controls used for communication
        /// </summary>
        private void EnableCommunicationControls()
        {
            // One chained assignment enables seven buttons. Button_CountryCode_Write is not among
            // them and is not touched here.
            Button_MessurementRefresh.Enabled = Button_YieldSendToDevices.Enabled = Button_YieldReceiveFromDevices.Enabled = Button_CountryCode_Read.Enabled = Button_CountryCode_Delete.Enabled = Button_ErrorLog_Read.Enabled = Button_ErrorLog_DeleteInDB.Enabled = true;

            // only use the start button when packages are added
            if (this.DataGridView_BootloaderPackages.Rows.Count > 0)
            {
                Button_Bootloader_StartUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Disables the controls used for communication
        /// </summary>
        private void DisableCommunicationControls()
        {
            // Disables all nine communication buttons, including Button_CountryCode_Write and the
            // bootloader start button.
            Button_CountryCode_Read.Enabled = Button_CountryCode_Write.Enabled = Button_CountryCode_Delete.Enabled = Button_YieldSendToDevices.Enabled = Button_YieldReceiveFromDevices.Enabled = Button_MessurementRefresh.Enabled = Button_Bootloader_StartUpdate.Enabled = Button_ErrorLog_Read.Enabled = Button_ErrorLog_DeleteInDB.Enabled = false;
        }

        /// <summary>
        /// Clears the views and updates them for the given project
        /// </summary>
        /// <param name="id"></param>
        private void Update_SolarProjectView(int id)
        {
            // Grids and panels are emptied before the redraw, so rows and boxes from the
            // previously selected project do not stay on screen.
            this.DataGridView_CountryCodeSettings.Rows.Clear();
            this.DataGridView_CountryCode.Rows.Clear();
            this.DataGridView_BootloaderPackages.Rows.Clear();

            this.FlowLayoutPanel_Information.Controls.Clear();
            this.FlowLayoutPanel_MeasurementValues.Controls.Clear();

            this.DataGridView_Errors.Rows.Clear();

            this.ShowUpdateSolarProject();
            this.ShowUpdateDeviceData();

            // The energy manager view is refreshed last and gets the id directly instead of
            // reading selectedProjectId.
            this.Invoke_EnergyManagerUpdateView(id);
        }

        /// <summary>
        /// Standard Windows Forms disposal. The designer's component container is disposed only on
        /// an explicit Dispose, then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
