using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

using System.Threading;
using System.Windows.Forms;


using UserServiceSoftware.Presenter;
using UserServiceSoftware.View;
using Jalvalio.ControlLibrary;
using System.Timers;
using Steema.TeeChart.Tools;
namespace UserServiceSoftware.View
{
    public partial class MainForm : JalvalioForm, YieldRS485View.IYieldRs485View, YieldDataView.IYieldDataView, SolarProjectView.ISolarProjectView, ComPortView.ICommunicationPortView, CountryCodeView.ICountryCodeView, MeasurementView.IMeasurementView, InvertersFindView.IInvertersFindView, ExportImportView.IExportImportView, DevicesView.IDevicesView, BootloadingView.IBootloadingView, EnergyManager.IEnergyManagerView, ErrorLogView.IErrorLogView
    {
        // Tab: Main
        private JalvalioMenuStrip MenuStrip_Main;

        // Menü: 1. Ebene
        private JalvalioToolStripMenuItem ToolStripMenuItem_File;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Help;

        // MenüItem: File
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Open;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Save;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export_YieldData;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export_YieldData_DayCurves;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export_YieldData_DayValues;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export_YieldData_MonthValues;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export_YieldData_YearValues;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Export_Database;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Import;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Import_Database;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Import_CountryCode_Update;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Print;
        private JalvalioToolStripMenuItem ToolStripMenuItem_File_Close;

        // MenuItem: Project
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project_Manager;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project_New;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project_Edit;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project_Select;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project_Delete;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Project_ScanForDevices;

        // MenuItem: Edit
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit_Settings;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit_Settings_Language;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit_Settings_COMPort;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit_Colors;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit_Chart;
        private JalvalioToolStripMenuItem ToolStripMenuItem_Edit_Chart_Screenshot;

        // MenuItem: Help
        private JalvalioToolStripMenuItem ToolStripMenuItem_Help_About;

        // Tabs
        private JalvalioTabControl TabControl_MainForm;

        private TabPage TabPage_Information;

        private TabPage TabPage_Yield;

        private TabPage TabPage_Bootloader;

        private TabPage TabPage_MeasurementValues;

        private TabPage TabPage_ErrorLog;

        private TabPage TabPage_SEM;

        private TabPage TabPage_CountryCode;

        private JalvalioTabContent TabContent_Information;

        private JalvalioTreeView ProjectTreeView;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Information;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBox_Information_Control;
        private Jalvalio.ControlLibrary.JalvalioButton Button_Information_Refresh;
        private Jalvalio.ControlLibrary.JalvalioFlowLayoutPanel FlowLayoutPanel_Information;

        private JalvalioLabel Label_About_Version;
        private JalvalioLabel Label_About_Copyright;
        private JalvalioLabel Label_About_CompanyName;
        private JalvalioLabel Label_About_ProductName;

        private JalvalioTabContent TabContent_Bootloader;

        private JalvalioTabContent TabContent_Yield;

        private JalvalioTabContent TabContent_MeasurementValues;

        private JalvalioTabContent TabContent_ErrorLog;

        private JalvalioTabContent TabContent_SEM;

        private JalvalioTabContent TabContent_CountryCode;

        // Text-Info
        private JalvalioStatusStrip StatusStrip_Footer;
        private ToolStripStatusLabel ToolStripStatusLabel_ComPort;
        private ToolStripProgressBar ToolStripProgressBar_Busy;
        private ToolStripStatusLabel ToolStripStatusLabel_Description;


        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Yield;
        private JalvalioTabControl TabControl_YieldViewMode;
        private JalvalioPanelContent PanelLogoArea;
        private PictureBox PictureBox_Logo;
        private TabPage TabPage_YieldGraphicView;
        private TabPage TabPage_YieldTabularView;
        private Steema.TeeChart.TChart Chart_Yield;
        private JalvalioDataGridView DataGridView_Yield;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBox_Yield;
        private Jalvalio.ControlLibrary.JalvalioButton Button_YieldReceiveFromDevices;
        private Jalvalio.ControlLibrary.JalvalioButton Button_YieldSendToDevices;
        private Jalvalio.ControlLibrary.JalvalioDateTimeSelector DateTimeSelector_Yield_Max;
        private Jalvalio.ControlLibrary.JalvalioComboBox ComboBox_Yield_Notation;
        private Jalvalio.ControlLibrary.JalvalioDateTimeSelector DateTimeSelecto_Yield_Min;
        private Jalvalio.ControlLibrary.JalvalioCheckBox CheckBox_Yield_EnableUserInterval;
        private ImageList ImageList_Icons24Bit;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Bootloader;
        private JalvalioGroupBox GroupBox_SoftwareComponents;
        private JalvalioDataGridView DataGridView_BootloaderPackages;
        private DataGridViewTextBoxColumn Column_Index;
        private DataGridViewTextBoxColumn Column_Name;
        private DataGridViewTextBoxColumn Column_Version;
        private JalvalioGroupBox GroupBox_Bootloader;
        private JalvalioButton Button_Bootloader_StartUpdate;
        private JalvalioButton Button_Bootloader_OpenFile;

        // Tab: Measurement-Values
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_MeasurementValues;
        private JalvalioGroupBox GroupBox_MeasurementValues;
        private JalvalioButton Button_MessurementRefresh;
        private JalvalioFlowLayoutPanel FlowLayoutPanel_MeasurementValues;

        // Tab: ErrorLog
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_ErrorLog;
        private JalvalioGroupBox GroupBox_ErrorLogTable;
        private JalvalioDataGridView DataGridView_Errors;
        private DataGridViewTextBoxColumn Column_Device;
        private DataGridViewImageColumn Column_Type;
        private DataGridViewTextBoxColumn Column_Text;
        private DataGridViewTextBoxColumn Column_Start;
        private DataGridViewTextBoxColumn Column_End;
        private DataGridViewTextBoxColumn Column_State;
        private DataGridViewTextBoxColumn Column_Count;
        private JalvalioGroupBox GroupBox_ErrorLogControl;
        private JalvalioButton Button_ErrorLog_Read;
        private JalvalioButton Button_ErrorLog_DeleteCompletly;
        private JalvalioButton Button_ErrorLog_DeleteInDB;

        // Tab: SEM
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_SEM;
        private JalvalioGroupBox GroupBox_SEM_Mode;
        private JalvalioRadioButton RadioButton_EnergyManagerMode_ForewardRippleInformation;
        private JalvalioRadioButton RadioButton_EnergyManagerMode_RelaisControl;
        private JalvalioRadioButton RadioButton_EnergyManagerMode_EasyBox;
        private JalvalioRadioButton RadioButton_EnergyManagerMode_PowerManagement;
        private JalvalioGroupBox GroupBox_EnergyManager_Content;
        private JalvalioGroupBox GroupBox_EnergyManager_Control;
        private JalvalioButton Button_EnergieManager_Receive;
        private JalvalioButton Button_EnergieManager_Send;

        // Tab: CountryCode
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_CountryCode;
        private JalvalioGroupBox GroupBox_CountryCodeControl;
        private JalvalioButton Button_CountryCode_Read;
        private JalvalioButton Button_CountryCode_Write;
        private JalvalioButton Button_CountryCode_Delete;
        private JalvalioGroupBox GroupBox_CountryCodeDeviceSettings;
        private JalvalioDataGridView DataGridView_CountryCodeSettings;
        private DataGridViewTextBoxColumn Column_Address;
        private DataGridViewTextBoxColumn Column_Setting;
        private JalvalioGroupBox GroupBox_CountryCodeList;
        private JalvalioDataGridView DataGridView_CountryCode;
        private DataGridViewTextBoxColumn Column_Code;
        private DataGridViewTextBoxColumn Column_Name2;
        private DataGridViewTextBoxColumn Column_Description;

        #region Windows Form Designer Generated Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("No Solar Project");
            this.MenuStrip_Main = new Jalvalio.ControlLibrary.JalvalioMenuStrip();
            this.ToolStripMenuItem_File = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Open = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Save = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export_YieldData = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export_YieldData_DayValues = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export_YieldData_YearValues = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Export_Database = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Import = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Import_Database = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Import_CountryCode_Update = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Print = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_File_Close = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project_Manager = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project_New = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project_Edit = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project_Select = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project_Delete = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Project_ScanForDevices = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit_Settings = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit_Settings_Language = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit_Settings_COMPort = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit_Colors = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit_Chart = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Edit_Chart_Screenshot = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Help = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.ToolStripMenuItem_Help_About = new Jalvalio.ControlLibrary.JalvalioToolStripMenuItem();
            this.TabControl_MainForm = new Jalvalio.ControlLibrary.JalvalioTabControl();
            this.TabPage_Information = new System.Windows.Forms.TabPage();
            this.TabContent_Information = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.ProjectTreeView = new Jalvalio.ControlLibrary.JalvalioTreeView();
            this.TableLayoutPanel_Information = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_Information_Control = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_Information_Refresh = new Jalvalio.ControlLibrary.JalvalioButton();
            this.FlowLayoutPanel_Information = new Jalvalio.ControlLibrary.JalvalioFlowLayoutPanel();
            this.Label_About_Version = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.Label_About_Copyright = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.Label_About_CompanyName = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.Label_About_ProductName = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.TabPage_Yield = new System.Windows.Forms.TabPage();
            this.TabContent_Yield = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.TableLayoutPanel_Yield = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_Yield = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_YieldReceiveFromDevices = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_YieldSendToDevices = new Jalvalio.ControlLibrary.JalvalioButton();
            this.DateTimeSelector_Yield_Max = new Jalvalio.ControlLibrary.JalvalioDateTimeSelector();
            this.ComboBox_Yield_Notation = new Jalvalio.ControlLibrary.JalvalioComboBox();
            this.DateTimeSelecto_Yield_Min = new Jalvalio.ControlLibrary.JalvalioDateTimeSelector();
            this.CheckBox_Yield_EnableUserInterval = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.TabControl_YieldViewMode = new Jalvalio.ControlLibrary.JalvalioTabControl();
            this.TabPage_YieldGraphicView = new System.Windows.Forms.TabPage();
            this.Chart_Yield = new Steema.TeeChart.TChart();
            this.TabPage_YieldTabularView = new System.Windows.Forms.TabPage();
            this.DataGridView_Yield = new Jalvalio.ControlLibrary.JalvalioDataGridView();
            this.ImageList_Icons24Bit = new System.Windows.Forms.ImageList(this.components);
            this.TabPage_Bootloader = new System.Windows.Forms.TabPage();
            this.TabContent_Bootloader = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.TableLayoutPanel_Bootloader = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_SoftwareComponents = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.DataGridView_BootloaderPackages = new Jalvalio.ControlLibrary.JalvalioDataGridView();
            this.Column_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupBox_Bootloader = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_Bootloader_StartUpdate = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_Bootloader_OpenFile = new Jalvalio.ControlLibrary.JalvalioButton();
            this.TabPage_MeasurementValues = new System.Windows.Forms.TabPage();
            this.TabContent_MeasurementValues = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.TableLayoutPanel_MeasurementValues = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_MeasurementValues = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_MessurementRefresh = new Jalvalio.ControlLibrary.JalvalioButton();
            this.FlowLayoutPanel_MeasurementValues = new Jalvalio.ControlLibrary.JalvalioFlowLayoutPanel();
            this.TabPage_CountryCode = new System.Windows.Forms.TabPage();
            this.TabContent_CountryCode = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.TableLayoutPanel_CountryCode = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_CountryCodeControl = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_CountryCode_Read = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_CountryCode_Write = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_CountryCode_Delete = new Jalvalio.ControlLibrary.JalvalioButton();
            this.GroupBox_CountryCodeDeviceSettings = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.DataGridView_CountryCodeSettings = new Jalvalio.ControlLibrary.JalvalioDataGridView();
            this.Column_Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Setting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupBox_CountryCodeList = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.DataGridView_CountryCode = new Jalvalio.ControlLibrary.JalvalioDataGridView();
            this.Column_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Name2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabPage_ErrorLog = new System.Windows.Forms.TabPage();
            this.TabContent_ErrorLog = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.TableLayoutPanel_ErrorLog = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_ErrorLogTable = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.DataGridView_Errors = new Jalvalio.ControlLibrary.JalvalioDataGridView();
            this.Column_Device = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Type = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column_Text = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Start = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_End = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupBox_ErrorLogControl = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_ErrorLog_Read = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_ErrorLog_DeleteCompletly = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_ErrorLog_DeleteInDB = new Jalvalio.ControlLibrary.JalvalioButton();
            this.TabPage_SEM = new System.Windows.Forms.TabPage();
            this.TabContent_SEM = new Jalvalio.ControlLibrary.JalvalioTabContent();
            this.TableLayoutPanel_SEM = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_SEM_Mode = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation = new Jalvalio.ControlLibrary.JalvalioRadioButton();
            this.RadioButton_EnergyManagerMode_RelaisControl = new Jalvalio.ControlLibrary.JalvalioRadioButton();
            this.RadioButton_EnergyManagerMode_EasyBox = new Jalvalio.ControlLibrary.JalvalioRadioButton();
            this.RadioButton_EnergyManagerMode_PowerManagement = new Jalvalio.ControlLibrary.JalvalioRadioButton();
            this.GroupBox_EnergyManager_Content = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.GroupBox_EnergyManager_Control = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Button_EnergieManager_Receive = new Jalvalio.ControlLibrary.JalvalioButton();
            this.Button_EnergieManager_Send = new Jalvalio.ControlLibrary.JalvalioButton();
            this.StatusStrip_Footer = new Jalvalio.ControlLibrary.JalvalioStatusStrip();
            this.ToolStripStatusLabel_ComPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabel_Description = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripProgressBar_Busy = new System.Windows.Forms.ToolStripProgressBar();
            this.PanelLogoArea = new Jalvalio.ControlLibrary.JalvalioPanelContent();
            this.PictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.MenuStrip_Main.SuspendLayout();
            this.TabControl_MainForm.SuspendLayout();
            this.TabPage_Information.SuspendLayout();
            this.TabContent_Information.PanelContentProject.SuspendLayout();
            this.TabContent_Information.PanelContents.SuspendLayout();
            this.TableLayoutPanel_Information.SuspendLayout();
            this.GroupBox_Information_Control.SuspendLayout();
            this.TabPage_Yield.SuspendLayout();
            this.TabContent_Yield.PanelContents.SuspendLayout();
            this.TableLayoutPanel_Yield.SuspendLayout();
            this.GroupBox_Yield.SuspendLayout();
            this.TabControl_YieldViewMode.SuspendLayout();
            this.TabPage_YieldGraphicView.SuspendLayout();
            this.TabPage_YieldTabularView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Yield)).BeginInit();
            this.TabPage_Bootloader.SuspendLayout();
            this.TabContent_Bootloader.PanelContents.SuspendLayout();
            this.TableLayoutPanel_Bootloader.SuspendLayout();
            this.GroupBox_SoftwareComponents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_BootloaderPackages)).BeginInit();
            this.GroupBox_Bootloader.SuspendLayout();
            this.TabPage_MeasurementValues.SuspendLayout();
            this.TabContent_MeasurementValues.PanelContents.SuspendLayout();
            this.TableLayoutPanel_MeasurementValues.SuspendLayout();
            this.GroupBox_MeasurementValues.SuspendLayout();
            this.TabPage_CountryCode.SuspendLayout();
            this.TabContent_CountryCode.PanelContents.SuspendLayout();
            this.TableLayoutPanel_CountryCode.SuspendLayout();
            this.GroupBox_CountryCodeControl.SuspendLayout();
            this.GroupBox_CountryCodeDeviceSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CountryCodeSettings)).BeginInit();
            this.GroupBox_CountryCodeList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CountryCode)).BeginInit();
            this.TabPage_ErrorLog.SuspendLayout();
            this.TabContent_ErrorLog.PanelContents.SuspendLayout();
            this.TableLayoutPanel_ErrorLog.SuspendLayout();
            this.GroupBox_ErrorLogTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Errors)).BeginInit();
            this.GroupBox_ErrorLogControl.SuspendLayout();
            this.TabPage_SEM.SuspendLayout();
            this.TabContent_SEM.PanelContents.SuspendLayout();
            this.TableLayoutPanel_SEM.SuspendLayout();
            this.GroupBox_SEM_Mode.SuspendLayout();
            this.GroupBox_EnergyManager_Control.SuspendLayout();
            this.StatusStrip_Footer.SuspendLayout();
            this.PanelLogoArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // MenuStrip_Main
            // 
            this.MenuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File,
            this.ToolStripMenuItem_Project,
            this.ToolStripMenuItem_Edit,
            this.ToolStripMenuItem_Help});
            this.MenuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip_Main.Name = "MenuStrip_Main";
            this.MenuStrip_Main.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.MenuStrip_Main.Size = new System.Drawing.Size(1099, 24);
            this.MenuStrip_Main.TabIndex = 1;
            this.MenuStrip_Main.Text = "MenuStrip";
            // 
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File_Open,
            this.ToolStripMenuItem_File_Save,
            this.ToolStripMenuItem_File_Export,
            this.ToolStripMenuItem_File_Import,
            this.ToolStripMenuItem_File_Print,
            this.ToolStripMenuItem_File_Close});
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(39, 20);
            this.ToolStripMenuItem_File.Text = "File";
            // 
            // ToolStripMenuItem_File_Open
            // 
            this.ToolStripMenuItem_File_Open.Name = "ToolStripMenuItem_File_Open";
            this.ToolStripMenuItem_File_Open.Size = new System.Drawing.Size(109, 22);
            this.ToolStripMenuItem_File_Open.Text = "Open";
            this.ToolStripMenuItem_File_Open.Visible = false;
            // 
            // ToolStripMenuItem_File_Save
            // 
            this.ToolStripMenuItem_File_Save.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Save.Image")));
            this.ToolStripMenuItem_File_Save.Name = "ToolStripMenuItem_File_Save";
            this.ToolStripMenuItem_File_Save.Size = new System.Drawing.Size(109, 22);
            this.ToolStripMenuItem_File_Save.Text = "Save";
            this.ToolStripMenuItem_File_Save.Visible = false;
            // 
            // ToolStripMenuItem_File_Export
            // 
            this.ToolStripMenuItem_File_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File_Export_YieldData,
            this.ToolStripMenuItem_File_Export_Database});
            this.ToolStripMenuItem_File_Export.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export.Image")));
            this.ToolStripMenuItem_File_Export.Name = "ToolStripMenuItem_File_Export";
            this.ToolStripMenuItem_File_Export.Size = new System.Drawing.Size(109, 22);
            this.ToolStripMenuItem_File_Export.Text = "Export";
            // 
            // ToolStripMenuItem_File_Export_YieldData
            // 
            this.ToolStripMenuItem_File_Export_YieldData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves,
            this.ToolStripMenuItem_File_Export_YieldData_DayValues,
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues,
            this.ToolStripMenuItem_File_Export_YieldData_YearValues});
            this.ToolStripMenuItem_File_Export_YieldData.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export_YieldData.Image")));
            this.ToolStripMenuItem_File_Export_YieldData.Name = "ToolStripMenuItem_File_Export_YieldData";
            this.ToolStripMenuItem_File_Export_YieldData.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_File_Export_YieldData.Text = "Yield Data";
            // 
            // ToolStripMenuItem_File_Export_YieldData_DayCurves
            // 
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export_YieldData_DayCurves.Image")));
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves.Name = "ToolStripMenuItem_File_Export_YieldData_DayCurves";
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves.Size = new System.Drawing.Size(147, 22);
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves.Text = "Day Curves";
            this.ToolStripMenuItem_File_Export_YieldData_DayCurves.Click += new System.EventHandler(this.ToolStripMenuItem_File_Export_YieldData_DayCurves_Click);
            // 
            // ToolStripMenuItem_File_Export_YieldData_DayValues
            // 
            this.ToolStripMenuItem_File_Export_YieldData_DayValues.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export_YieldData_DayValues.Image")));
            this.ToolStripMenuItem_File_Export_YieldData_DayValues.Name = "ToolStripMenuItem_File_Export_YieldData_DayValues";
            this.ToolStripMenuItem_File_Export_YieldData_DayValues.Size = new System.Drawing.Size(147, 22);
            this.ToolStripMenuItem_File_Export_YieldData_DayValues.Text = "Day Values";
            this.ToolStripMenuItem_File_Export_YieldData_DayValues.Click += new System.EventHandler(this.ToolStripMenuItem_File_Export_YieldData_DayValues_Click);
            // 
            // ToolStripMenuItem_File_Export_YieldData_MonthValues
            // 
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export_YieldData_MonthValues.Image")));
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues.Name = "ToolStripMenuItem_File_Export_YieldData_MonthValues";
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues.Size = new System.Drawing.Size(147, 22);
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues.Text = "Month Values";
            this.ToolStripMenuItem_File_Export_YieldData_MonthValues.Click += new System.EventHandler(this.ToolStripMenuItem_File_Export_Data_MonthValues_Click);
            // 
            // ToolStripMenuItem_File_Export_YieldData_YearValues
            // 
            this.ToolStripMenuItem_File_Export_YieldData_YearValues.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export_YieldData_YearValues.Image")));
            this.ToolStripMenuItem_File_Export_YieldData_YearValues.Name = "ToolStripMenuItem_File_Export_YieldData_YearValues";
            this.ToolStripMenuItem_File_Export_YieldData_YearValues.Size = new System.Drawing.Size(147, 22);
            this.ToolStripMenuItem_File_Export_YieldData_YearValues.Text = "Year Values";
            this.ToolStripMenuItem_File_Export_YieldData_YearValues.Click += new System.EventHandler(this.ToolStripMenuItem_File_Export_YieldData_YearValues_Click);
            // 
            // ToolStripMenuItem_File_Export_Database
            // 
            this.ToolStripMenuItem_File_Export_Database.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Export_Database.Image")));
            this.ToolStripMenuItem_File_Export_Database.Name = "ToolStripMenuItem_File_Export_Database";
            this.ToolStripMenuItem_File_Export_Database.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_File_Export_Database.Text = "Database";
            this.ToolStripMenuItem_File_Export_Database.Click += new System.EventHandler(this.ToolStripMenuItem_File_Export_Database_Click);
            // 
            // ToolStripMenuItem_File_Import
            // 
            this.ToolStripMenuItem_File_Import.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File_Import_Database,
            this.ToolStripMenuItem_File_Import_CountryCode_Update});
            this.ToolStripMenuItem_File_Import.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Import.Image")));
            this.ToolStripMenuItem_File_Import.Name = "ToolStripMenuItem_File_Import";
            this.ToolStripMenuItem_File_Import.Size = new System.Drawing.Size(109, 22);
            this.ToolStripMenuItem_File_Import.Text = "Import";
            // 
            // ToolStripMenuItem_File_Import_Database
            // 
            this.ToolStripMenuItem_File_Import_Database.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Import_Database.Image")));
            this.ToolStripMenuItem_File_Import_Database.Name = "ToolStripMenuItem_File_Import_Database";
            this.ToolStripMenuItem_File_Import_Database.Size = new System.Drawing.Size(189, 22);
            this.ToolStripMenuItem_File_Import_Database.Text = "Database";
            // 
            // ToolStripMenuItem_File_Import_CountryCode_Update
            // 
            this.ToolStripMenuItem_File_Import_CountryCode_Update.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Import_CountryCode_Update.Image")));
            this.ToolStripMenuItem_File_Import_CountryCode_Update.Name = "ToolStripMenuItem_File_Import_CountryCode_Update";
            this.ToolStripMenuItem_File_Import_CountryCode_Update.Size = new System.Drawing.Size(189, 22);
            this.ToolStripMenuItem_File_Import_CountryCode_Update.Text = "CountryCode Update";
            // 
            // ToolStripMenuItem_File_Print
            // 
            this.ToolStripMenuItem_File_Print.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Print.Image")));
            this.ToolStripMenuItem_File_Print.Name = "ToolStripMenuItem_File_Print";
            this.ToolStripMenuItem_File_Print.Size = new System.Drawing.Size(109, 22);
            this.ToolStripMenuItem_File_Print.Text = "Print";
            this.ToolStripMenuItem_File_Print.Visible = false;
            // 
            // ToolStripMenuItem_File_Close
            // 
            this.ToolStripMenuItem_File_Close.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_File_Close.Image")));
            this.ToolStripMenuItem_File_Close.Name = "ToolStripMenuItem_File_Close";
            this.ToolStripMenuItem_File_Close.Size = new System.Drawing.Size(109, 22);
            this.ToolStripMenuItem_File_Close.Text = "Close";
            this.ToolStripMenuItem_File_Close.Click += new System.EventHandler(this.ToolStripMenuItem_File_Close_Click);
            // 
            // ToolStripMenuItem_Project
            // 
            this.ToolStripMenuItem_Project.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Project_Manager,
            this.ToolStripMenuItem_Project_New,
            this.ToolStripMenuItem_Project_Edit,
            this.ToolStripMenuItem_Project_Select,
            this.ToolStripMenuItem_Project_Delete,
            this.ToolStripMenuItem_Project_ScanForDevices});
            this.ToolStripMenuItem_Project.Name = "ToolStripMenuItem_Project";
            this.ToolStripMenuItem_Project.Size = new System.Drawing.Size(57, 20);
            this.ToolStripMenuItem_Project.Text = "Project";
            // 
            // ToolStripMenuItem_Project_Manager
            // 
            this.ToolStripMenuItem_Project_Manager.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Project_Manager.Image")));
            this.ToolStripMenuItem_Project_Manager.Name = "ToolStripMenuItem_Project_Manager";
            this.ToolStripMenuItem_Project_Manager.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItem_Project_Manager.Text = "Manager";
            this.ToolStripMenuItem_Project_Manager.Click += new System.EventHandler(this.ToolStripMenuItem_Project_Manager_Click);
            // 
            // ToolStripMenuItem_Project_New
            // 
            this.ToolStripMenuItem_Project_New.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Project_New.Image")));
            this.ToolStripMenuItem_Project_New.Name = "ToolStripMenuItem_Project_New";
            this.ToolStripMenuItem_Project_New.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItem_Project_New.Text = "New";
            this.ToolStripMenuItem_Project_New.Click += new System.EventHandler(this.ToolStripMenuItem_Project_New_Click);
            // 
            // ToolStripMenuItem_Project_Edit
            // 
            this.ToolStripMenuItem_Project_Edit.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Project_Edit.Image")));
            this.ToolStripMenuItem_Project_Edit.Name = "ToolStripMenuItem_Project_Edit";
            this.ToolStripMenuItem_Project_Edit.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItem_Project_Edit.Text = "Edit";
            this.ToolStripMenuItem_Project_Edit.Click += new System.EventHandler(this.ToolStripMenuItem_Project_Edit_Click);
            // 
            // ToolStripMenuItem_Project_Select
            // 
            this.ToolStripMenuItem_Project_Select.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Project_Select.Image")));
            this.ToolStripMenuItem_Project_Select.Name = "ToolStripMenuItem_Project_Select";
            this.ToolStripMenuItem_Project_Select.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItem_Project_Select.Text = "Select";
            this.ToolStripMenuItem_Project_Select.Click += new System.EventHandler(this.ToolStripMenuItem_Project_Select_Click);
            // 
            // ToolStripMenuItem_Project_Delete
            // 
            this.ToolStripMenuItem_Project_Delete.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Project_Delete.Image")));
            this.ToolStripMenuItem_Project_Delete.Name = "ToolStripMenuItem_Project_Delete";
            this.ToolStripMenuItem_Project_Delete.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItem_Project_Delete.Text = "Delete";
            this.ToolStripMenuItem_Project_Delete.Click += new System.EventHandler(this.ToolStripMenuItem_Project_Delete_Click);
            // 
            // ToolStripMenuItem_Project_ScanForDevices
            // 
            this.ToolStripMenuItem_Project_ScanForDevices.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Project_ScanForDevices.Image")));
            this.ToolStripMenuItem_Project_ScanForDevices.Name = "ToolStripMenuItem_Project_ScanForDevices";
            this.ToolStripMenuItem_Project_ScanForDevices.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItem_Project_ScanForDevices.Text = "Scan for inverters";
            this.ToolStripMenuItem_Project_ScanForDevices.Click += new System.EventHandler(this.ToolStripMenuItem_Project_ScanForInverters_Click);
            // 
            // ToolStripMenuItem_Edit
            // 
            this.ToolStripMenuItem_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Edit_Settings,
            this.ToolStripMenuItem_Edit_Colors,
            this.ToolStripMenuItem_Edit_Chart});
            this.ToolStripMenuItem_Edit.Name = "ToolStripMenuItem_Edit";
            this.ToolStripMenuItem_Edit.Size = new System.Drawing.Size(40, 20);
            this.ToolStripMenuItem_Edit.Text = "Edit";
            // 
            // ToolStripMenuItem_Edit_Settings
            // 
            this.ToolStripMenuItem_Edit_Settings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Edit_Settings_Language,
            this.ToolStripMenuItem_Edit_Settings_COMPort});
            this.ToolStripMenuItem_Edit_Settings.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Edit_Settings.Image")));
            this.ToolStripMenuItem_Edit_Settings.Name = "ToolStripMenuItem_Edit_Settings";
            this.ToolStripMenuItem_Edit_Settings.Size = new System.Drawing.Size(119, 22);
            this.ToolStripMenuItem_Edit_Settings.Text = "Settings";
            // 
            // ToolStripMenuItem_Edit_Settings_Language
            // 
            this.ToolStripMenuItem_Edit_Settings_Language.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Edit_Settings_Language.Image")));
            this.ToolStripMenuItem_Edit_Settings_Language.Name = "ToolStripMenuItem_Edit_Settings_Language";
            this.ToolStripMenuItem_Edit_Settings_Language.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_Edit_Settings_Language.Text = "Language";
            // 
            // ToolStripMenuItem_Edit_Settings_COMPort
            // 
            this.ToolStripMenuItem_Edit_Settings_COMPort.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Edit_Settings_COMPort.Image")));
            this.ToolStripMenuItem_Edit_Settings_COMPort.Name = "ToolStripMenuItem_Edit_Settings_COMPort";
            this.ToolStripMenuItem_Edit_Settings_COMPort.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_Edit_Settings_COMPort.Text = "COM-Port";
            this.ToolStripMenuItem_Edit_Settings_COMPort.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_Edit_Settings_COMPort_DropDownOpening);
            // 
            // ToolStripMenuItem_Edit_Colors
            // 
            this.ToolStripMenuItem_Edit_Colors.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Edit_Colors.Image")));
            this.ToolStripMenuItem_Edit_Colors.Name = "ToolStripMenuItem_Edit_Colors";
            this.ToolStripMenuItem_Edit_Colors.Size = new System.Drawing.Size(119, 22);
            this.ToolStripMenuItem_Edit_Colors.Text = "Colors";
            this.ToolStripMenuItem_Edit_Colors.Click += new System.EventHandler(this.ToolStripMenuItem_Edit_Colors_Click);
            // 
            // ToolStripMenuItem_Edit_Chart
            // 
            this.ToolStripMenuItem_Edit_Chart.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Edit_Chart_Screenshot});
            this.ToolStripMenuItem_Edit_Chart.Enabled = false;
            this.ToolStripMenuItem_Edit_Chart.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Edit_Chart.Image")));
            this.ToolStripMenuItem_Edit_Chart.Name = "ToolStripMenuItem_Edit_Chart";
            this.ToolStripMenuItem_Edit_Chart.Size = new System.Drawing.Size(119, 22);
            this.ToolStripMenuItem_Edit_Chart.Text = "Chart";
            // 
            // ToolStripMenuItem_Edit_Chart_Screenshot
            // 
            this.ToolStripMenuItem_Edit_Chart_Screenshot.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Edit_Chart_Screenshot.Image")));
            this.ToolStripMenuItem_Edit_Chart_Screenshot.Name = "ToolStripMenuItem_Edit_Chart_Screenshot";
            this.ToolStripMenuItem_Edit_Chart_Screenshot.Size = new System.Drawing.Size(137, 22);
            this.ToolStripMenuItem_Edit_Chart_Screenshot.Text = "Screenshot";
            this.ToolStripMenuItem_Edit_Chart_Screenshot.Click += new System.EventHandler(this.ToolStripMenuItem_Edit_Chart_Screenshot_Click);
            // 
            // ToolStripMenuItem_Help
            // 
            this.ToolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Help_About});
            this.ToolStripMenuItem_Help.Name = "ToolStripMenuItem_Help";
            this.ToolStripMenuItem_Help.Size = new System.Drawing.Size(45, 20);
            this.ToolStripMenuItem_Help.Text = "Help";
            // 
            // ToolStripMenuItem_Help_About
            // 
            this.ToolStripMenuItem_Help_About.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Help_About.Image")));
            this.ToolStripMenuItem_Help_About.Name = "ToolStripMenuItem_Help_About";
            this.ToolStripMenuItem_Help_About.Size = new System.Drawing.Size(105, 22);
            this.ToolStripMenuItem_Help_About.Text = "About";
            this.ToolStripMenuItem_Help_About.Click += new System.EventHandler(this.ToolStripMenuItem_Help_About_Click);
            // 
            // TabControl_MainForm
            // 
            this.TabControl_MainForm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl_MainForm.Controls.Add(this.TabPage_Information);
            this.TabControl_MainForm.Controls.Add(this.TabPage_Yield);
            this.TabControl_MainForm.Controls.Add(this.TabPage_Bootloader);
            this.TabControl_MainForm.Controls.Add(this.TabPage_MeasurementValues);
            this.TabControl_MainForm.Controls.Add(this.TabPage_CountryCode);
            this.TabControl_MainForm.Controls.Add(this.TabPage_ErrorLog);
            this.TabControl_MainForm.Controls.Add(this.TabPage_SEM);
            this.TabControl_MainForm.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControl_MainForm.HotTrack = true;
            this.TabControl_MainForm.ImageList = this.ImageList_Icons24Bit;
            this.TabControl_MainForm.Location = new System.Drawing.Point(0, 103);
            this.TabControl_MainForm.Name = "TabControl_MainForm";
            this.TabControl_MainForm.SelectedIndex = 0;
            this.TabControl_MainForm.Size = new System.Drawing.Size(1099, 441);
            this.TabControl_MainForm.TabIndex = 9;
            this.TabControl_MainForm.TabStop = false;
            // 
            // TabPage_Information
            // 
            this.TabPage_Information.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(91)))), ((int)(((byte)(120)))));
            this.TabPage_Information.Controls.Add(this.TabContent_Information);
            this.TabPage_Information.Controls.Add(this.Label_About_Version);
            this.TabPage_Information.Controls.Add(this.Label_About_Copyright);
            this.TabPage_Information.Controls.Add(this.Label_About_CompanyName);
            this.TabPage_Information.Controls.Add(this.Label_About_ProductName);
            this.TabPage_Information.ImageKey = "Info.png";
            this.TabPage_Information.Location = new System.Drawing.Point(4, 31);
            this.TabPage_Information.Name = "TabPage_Information";
            this.TabPage_Information.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_Information.TabIndex = 3;
            this.TabPage_Information.Text = "Information";
            // 
            // TabContent_Information
            // 
            this.TabContent_Information.CaptionText = "Information";
            this.TabContent_Information.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Information.Location = new System.Drawing.Point(0, 0);
            this.TabContent_Information.Name = "TabContent_Information";
            // 
            // TabContent_Information.PanelContentProject
            // 
            this.TabContent_Information.PanelContentProject.Controls.Add(this.ProjectTreeView);
            this.TabContent_Information.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Information.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_Information.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_Information.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_Information.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_Information.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_Information.PanelContents
            // 
            this.TabContent_Information.PanelContents.Controls.Add(this.TableLayoutPanel_Information);
            this.TabContent_Information.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Information.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_Information.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_Information.PanelContents.Name = "PanelContents";
            this.TabContent_Information.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_Information.PanelContents.TabIndex = 0;
            this.TabContent_Information.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_Information.TabIndex = 32;
            // 
            // ProjectTreeView
            // 
            this.ProjectTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProjectTreeView.CheckBoxes = true;
            this.ProjectTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeView.Location = new System.Drawing.Point(0, 0);
            this.ProjectTreeView.Name = "ProjectTreeView";
            treeNode4.Name = "MainNode";
            treeNode4.Text = "No Solar Project";
            this.ProjectTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4});
            this.ProjectTreeView.Size = new System.Drawing.Size(273, 390);
            this.ProjectTreeView.TabIndex = 32;
            // 
            // TableLayoutPanel_Information
            // 
            this.TableLayoutPanel_Information.ColumnCount = 3;
            this.TableLayoutPanel_Information.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Information.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Information.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Information.Controls.Add(this.GroupBox_Information_Control, 1, 2);
            this.TableLayoutPanel_Information.Controls.Add(this.FlowLayoutPanel_Information, 0, 0);
            this.TableLayoutPanel_Information.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Information.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_Information.Name = "TableLayoutPanel_Information";
            this.TableLayoutPanel_Information.RowCount = 4;
            this.TableLayoutPanel_Information.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Information.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Information.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.TableLayoutPanel_Information.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Information.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_Information.TabIndex = 34;
            // 
            // GroupBox_Information_Control
            // 
            this.GroupBox_Information_Control.Controls.Add(this.Button_Information_Refresh);
            this.GroupBox_Information_Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_Information_Control.Location = new System.Drawing.Point(6, 303);
            this.GroupBox_Information_Control.Name = "GroupBox_Information_Control";
            this.GroupBox_Information_Control.Size = new System.Drawing.Size(782, 53);
            this.GroupBox_Information_Control.TabIndex = 33;
            this.GroupBox_Information_Control.TabStop = false;
            this.GroupBox_Information_Control.Text = "Information Control";
            // 
            // Button_Information_Refresh
            // 
            this.Button_Information_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Information_Refresh.Location = new System.Drawing.Point(626, 17);
            this.Button_Information_Refresh.Name = "Button_Information_Refresh";
            this.Button_Information_Refresh.Size = new System.Drawing.Size(150, 30);
            this.Button_Information_Refresh.TabIndex = 1;
            this.Button_Information_Refresh.Text = "Scan for Devices";
            this.Button_Information_Refresh.UseVisualStyleBackColor = false;
            this.Button_Information_Refresh.Click += new System.EventHandler(this.Button_Information_Refresh_Click);
            // 
            // FlowLayoutPanel_Information
            // 
            this.FlowLayoutPanel_Information.AutoScroll = true;
            this.TableLayoutPanel_Information.SetColumnSpan(this.FlowLayoutPanel_Information, 3);
            this.FlowLayoutPanel_Information.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel_Information.Location = new System.Drawing.Point(3, 3);
            this.FlowLayoutPanel_Information.Name = "FlowLayoutPanel_Information";
            this.TableLayoutPanel_Information.SetRowSpan(this.FlowLayoutPanel_Information, 2);
            this.FlowLayoutPanel_Information.Size = new System.Drawing.Size(788, 294);
            this.FlowLayoutPanel_Information.TabIndex = 0;
            // 
            // Label_About_Version
            // 
            this.Label_About_Version.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label_About_Version.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label_About_Version.Location = new System.Drawing.Point(0, 0);
            this.Label_About_Version.Margin = new System.Windows.Forms.Padding(7, 0, 3, 0);
            this.Label_About_Version.MaximumSize = new System.Drawing.Size(0, 20);
            this.Label_About_Version.Name = "Label_About_Version";
            this.Label_About_Version.Size = new System.Drawing.Size(1091, 20);
            this.Label_About_Version.TabIndex = 28;
            this.Label_About_Version.Text = "Version";
            this.Label_About_Version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_About_Copyright
            // 
            this.Label_About_Copyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label_About_Copyright.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label_About_Copyright.Location = new System.Drawing.Point(0, 0);
            this.Label_About_Copyright.Margin = new System.Windows.Forms.Padding(7, 0, 3, 0);
            this.Label_About_Copyright.MaximumSize = new System.Drawing.Size(0, 20);
            this.Label_About_Copyright.Name = "Label_About_Copyright";
            this.Label_About_Copyright.Size = new System.Drawing.Size(1091, 20);
            this.Label_About_Copyright.TabIndex = 30;
            this.Label_About_Copyright.Text = "Copyright";
            this.Label_About_Copyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_About_CompanyName
            // 
            this.Label_About_CompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label_About_CompanyName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label_About_CompanyName.Location = new System.Drawing.Point(0, 0);
            this.Label_About_CompanyName.Margin = new System.Windows.Forms.Padding(7, 0, 3, 0);
            this.Label_About_CompanyName.MaximumSize = new System.Drawing.Size(0, 20);
            this.Label_About_CompanyName.Name = "Label_About_CompanyName";
            this.Label_About_CompanyName.Size = new System.Drawing.Size(1091, 20);
            this.Label_About_CompanyName.TabIndex = 31;
            this.Label_About_CompanyName.Text = "Company Name";
            this.Label_About_CompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_About_ProductName
            // 
            this.Label_About_ProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label_About_ProductName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label_About_ProductName.Location = new System.Drawing.Point(0, 0);
            this.Label_About_ProductName.Margin = new System.Windows.Forms.Padding(7, 0, 3, 0);
            this.Label_About_ProductName.MaximumSize = new System.Drawing.Size(0, 20);
            this.Label_About_ProductName.Name = "Label_About_ProductName";
            this.Label_About_ProductName.Size = new System.Drawing.Size(1091, 20);
            this.Label_About_ProductName.TabIndex = 29;
            this.Label_About_ProductName.Text = "Product Name";
            this.Label_About_ProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabPage_Yield
            // 
            this.TabPage_Yield.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(91)))), ((int)(((byte)(120)))));
            this.TabPage_Yield.Controls.Add(this.TabContent_Yield);
            this.TabPage_Yield.ImageKey = "3d bar chart.png";
            this.TabPage_Yield.Location = new System.Drawing.Point(4, 31);
            this.TabPage_Yield.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage_Yield.Name = "TabPage_Yield";
            this.TabPage_Yield.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_Yield.TabIndex = 0;
            this.TabPage_Yield.Text = "Yield";
            // 
            // TabContent_Yield
            // 
            this.TabContent_Yield.CaptionText = "Yield Tab";
            this.TabContent_Yield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Yield.Location = new System.Drawing.Point(0, 0);
            this.TabContent_Yield.Name = "TabContent_Yield";
            // 
            // TabContent_Yield.PanelContentProject
            // 
            this.TabContent_Yield.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Yield.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_Yield.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_Yield.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_Yield.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_Yield.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_Yield.PanelContents
            // 
            this.TabContent_Yield.PanelContents.Controls.Add(this.TableLayoutPanel_Yield);
            this.TabContent_Yield.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Yield.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_Yield.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_Yield.PanelContents.Name = "PanelContents";
            this.TabContent_Yield.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_Yield.PanelContents.TabIndex = 0;
            this.TabContent_Yield.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_Yield.TabIndex = 0;
            // 
            // TableLayoutPanel_Yield
            // 
            this.TableLayoutPanel_Yield.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TableLayoutPanel_Yield.ColumnCount = 3;
            this.TableLayoutPanel_Yield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Yield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Yield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Yield.Controls.Add(this.GroupBox_Yield, 1, 1);
            this.TableLayoutPanel_Yield.Controls.Add(this.TabControl_YieldViewMode, 0, 0);
            this.TableLayoutPanel_Yield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Yield.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_Yield.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Yield.Name = "TableLayoutPanel_Yield";
            this.TableLayoutPanel_Yield.RowCount = 3;
            this.TableLayoutPanel_Yield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Yield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.TableLayoutPanel_Yield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Yield.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_Yield.TabIndex = 0;
            // 
            // GroupBox_Yield
            // 
            this.GroupBox_Yield.Controls.Add(this.Button_YieldReceiveFromDevices);
            this.GroupBox_Yield.Controls.Add(this.Button_YieldSendToDevices);
            this.GroupBox_Yield.Controls.Add(this.DateTimeSelector_Yield_Max);
            this.GroupBox_Yield.Controls.Add(this.ComboBox_Yield_Notation);
            this.GroupBox_Yield.Controls.Add(this.DateTimeSelecto_Yield_Min);
            this.GroupBox_Yield.Controls.Add(this.CheckBox_Yield_EnableUserInterval);
            this.GroupBox_Yield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_Yield.Location = new System.Drawing.Point(6, 279);
            this.GroupBox_Yield.Name = "GroupBox_Yield";
            this.GroupBox_Yield.Size = new System.Drawing.Size(782, 77);
            this.GroupBox_Yield.TabIndex = 18;
            this.GroupBox_Yield.TabStop = false;
            this.GroupBox_Yield.Text = "Configuration";
            // 
            // Button_YieldReceiveFromDevices
            // 
            this.Button_YieldReceiveFromDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_YieldReceiveFromDevices.Enabled = false;
            this.Button_YieldReceiveFromDevices.Location = new System.Drawing.Point(602, 19);
            this.Button_YieldReceiveFromDevices.Name = "Button_YieldReceiveFromDevices";
            this.Button_YieldReceiveFromDevices.Size = new System.Drawing.Size(177, 26);
            this.Button_YieldReceiveFromDevices.TabIndex = 19;
            this.Button_YieldReceiveFromDevices.Text = "Receive";
            this.Button_YieldReceiveFromDevices.UseVisualStyleBackColor = false;
            this.Button_YieldReceiveFromDevices.Click += new System.EventHandler(this.Button_YieldReceiveFromInverters_Click);
            // 
            // Button_YieldSendToDevices
            // 
            this.Button_YieldSendToDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_YieldSendToDevices.Enabled = false;
            this.Button_YieldSendToDevices.Location = new System.Drawing.Point(602, 49);
            this.Button_YieldSendToDevices.Margin = new System.Windows.Forms.Padding(0);
            this.Button_YieldSendToDevices.Name = "Button_YieldSendToDevices";
            this.Button_YieldSendToDevices.Size = new System.Drawing.Size(177, 25);
            this.Button_YieldSendToDevices.TabIndex = 19;
            this.Button_YieldSendToDevices.Text = "Send";
            this.Button_YieldSendToDevices.UseVisualStyleBackColor = false;
            this.Button_YieldSendToDevices.Click += new System.EventHandler(this.Button_YieldSendToInverters_Click);
            // 
            // DateTimeSelector_Yield_Max
            // 
            this.DateTimeSelector_Yield_Max.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DateTimeSelector_Yield_Max.Enabled = false;
            this.DateTimeSelector_Yield_Max.Location = new System.Drawing.Point(194, 48);
            this.DateTimeSelector_Yield_Max.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.DateTimeSelector_Yield_Max.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.DateTimeSelector_Yield_Max.Name = "DateTimeSelector_Yield_Max";
            this.DateTimeSelector_Yield_Max.Size = new System.Drawing.Size(258, 26);
            this.DateTimeSelector_Yield_Max.TabIndex = 18;
            this.DateTimeSelector_Yield_Max.Value = new System.DateTime(2012, 4, 24, 16, 47, 44, 153);
            this.DateTimeSelector_Yield_Max.ValueChanged += new System.EventHandler(this.dateTimeSelectorMax_ValueChanged);
            // 
            // ComboBox_Yield_Notation
            // 
            this.ComboBox_Yield_Notation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ComboBox_Yield_Notation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Yield_Notation.FormattingEnabled = true;
            this.ComboBox_Yield_Notation.Items.AddRange(new object[] {
            "Day Curves",
            "Month Values",
            "Year Values"});
            this.ComboBox_Yield_Notation.Location = new System.Drawing.Point(9, 20);
            this.ComboBox_Yield_Notation.Name = "ComboBox_Yield_Notation";
            this.ComboBox_Yield_Notation.Size = new System.Drawing.Size(167, 24);
            this.ComboBox_Yield_Notation.TabIndex = 0;
            this.ComboBox_Yield_Notation.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Yield_Notation_SelectedIndexChanged);
            // 
            // DateTimeSelecto_Yield_Min
            // 
            this.DateTimeSelecto_Yield_Min.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DateTimeSelecto_Yield_Min.Location = new System.Drawing.Point(194, 20);
            this.DateTimeSelecto_Yield_Min.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.DateTimeSelecto_Yield_Min.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.DateTimeSelecto_Yield_Min.Name = "DateTimeSelecto_Yield_Min";
            this.DateTimeSelecto_Yield_Min.Size = new System.Drawing.Size(258, 26);
            this.DateTimeSelecto_Yield_Min.TabIndex = 18;
            this.DateTimeSelecto_Yield_Min.Value = new System.DateTime(2012, 4, 24, 16, 47, 44, 310);
            this.DateTimeSelecto_Yield_Min.ValueChanged += new System.EventHandler(this.dateTimeSelectorMin_ValueChanged);
            // 
            // CheckBox_Yield_EnableUserInterval
            // 
            this.CheckBox_Yield_EnableUserInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckBox_Yield_EnableUserInterval.AutoSize = true;
            this.CheckBox_Yield_EnableUserInterval.Location = new System.Drawing.Point(9, 49);
            this.CheckBox_Yield_EnableUserInterval.Name = "CheckBox_Yield_EnableUserInterval";
            this.CheckBox_Yield_EnableUserInterval.Size = new System.Drawing.Size(102, 19);
            this.CheckBox_Yield_EnableUserInterval.TabIndex = 16;
            this.CheckBox_Yield_EnableUserInterval.Text = "extended View";
            this.CheckBox_Yield_EnableUserInterval.UseVisualStyleBackColor = false;
            this.CheckBox_Yield_EnableUserInterval.CheckedChanged += new System.EventHandler(this.Yield_CheckBox_EnableUserInterval_CheckedChanged);
            // 
            // TabControl_YieldViewMode
            // 
            this.TabControl_YieldViewMode.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.TableLayoutPanel_Yield.SetColumnSpan(this.TabControl_YieldViewMode, 3);
            this.TabControl_YieldViewMode.Controls.Add(this.TabPage_YieldGraphicView);
            this.TabControl_YieldViewMode.Controls.Add(this.TabPage_YieldTabularView);
            this.TabControl_YieldViewMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl_YieldViewMode.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControl_YieldViewMode.HotTrack = true;
            this.TabControl_YieldViewMode.ImageList = this.ImageList_Icons24Bit;
            this.TabControl_YieldViewMode.Location = new System.Drawing.Point(0, 0);
            this.TabControl_YieldViewMode.Margin = new System.Windows.Forms.Padding(0);
            this.TabControl_YieldViewMode.Name = "TabControl_YieldViewMode";
            this.TabControl_YieldViewMode.Padding = new System.Drawing.Point(0, 0);
            this.TabControl_YieldViewMode.SelectedIndex = 0;
            this.TabControl_YieldViewMode.Size = new System.Drawing.Size(794, 276);
            this.TabControl_YieldViewMode.TabIndex = 19;
            this.TabControl_YieldViewMode.TabStop = false;
            this.TabControl_YieldViewMode.SelectedIndexChanged += new System.EventHandler(this.TabControl_YieldViewMode_SelectedIndexChanged);
            // 
            // TabPage_YieldGraphicView
            // 
            this.TabPage_YieldGraphicView.Controls.Add(this.Chart_Yield);
            this.TabPage_YieldGraphicView.ImageKey = "3d graph.png";
            this.TabPage_YieldGraphicView.Location = new System.Drawing.Point(4, 4);
            this.TabPage_YieldGraphicView.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage_YieldGraphicView.Name = "TabPage_YieldGraphicView";
            this.TabPage_YieldGraphicView.Size = new System.Drawing.Size(786, 241);
            this.TabPage_YieldGraphicView.TabIndex = 0;
            this.TabPage_YieldGraphicView.Text = "Graphic View";
            this.TabPage_YieldGraphicView.UseVisualStyleBackColor = true;
            // 
            // Chart_Yield
            // 
            this.Chart_Yield.Aspect.ElevationFloat = 345D;
            this.Chart_Yield.Aspect.RotationFloat = 345D;
            this.Chart_Yield.Axes.Bottom.Automatic = true;
            this.Chart_Yield.Axes.Bottom.Grid.ZPosition = 0D;
            this.Chart_Yield.Axes.Bottom.Labels.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Bottom.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Bottom.Labels.Shadow.Visible = false;
            this.Chart_Yield.Axes.Bottom.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Bottom.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Bottom.Title.Shadow.Visible = false;
            this.Chart_Yield.Axes.Depth.Automatic = true;
            this.Chart_Yield.Axes.Depth.Grid.ZPosition = 0D;
            this.Chart_Yield.Axes.Depth.Labels.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Depth.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Depth.Labels.Shadow.Visible = false;
            this.Chart_Yield.Axes.Depth.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Depth.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Depth.Title.Shadow.Visible = false;
            this.Chart_Yield.Axes.DepthTop.Automatic = true;
            this.Chart_Yield.Axes.DepthTop.Grid.ZPosition = 0D;
            this.Chart_Yield.Axes.DepthTop.Labels.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.DepthTop.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.DepthTop.Labels.Shadow.Visible = false;
            this.Chart_Yield.Axes.DepthTop.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.DepthTop.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.DepthTop.Title.Shadow.Visible = false;
            this.Chart_Yield.Axes.Left.Automatic = true;
            this.Chart_Yield.Axes.Left.Grid.ZPosition = 0D;
            this.Chart_Yield.Axes.Left.Labels.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Left.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Left.Labels.Shadow.Visible = false;
            this.Chart_Yield.Axes.Left.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Left.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Left.Title.Shadow.Visible = false;
            this.Chart_Yield.Axes.Right.Automatic = true;
            this.Chart_Yield.Axes.Right.Grid.ZPosition = 0D;
            this.Chart_Yield.Axes.Right.Labels.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Right.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Right.Labels.Shadow.Visible = false;
            this.Chart_Yield.Axes.Right.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Right.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Right.Title.Shadow.Visible = false;
            this.Chart_Yield.Axes.Top.Automatic = true;
            this.Chart_Yield.Axes.Top.Grid.ZPosition = 0D;
            this.Chart_Yield.Axes.Top.Labels.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Top.Labels.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Top.Labels.Shadow.Visible = false;
            this.Chart_Yield.Axes.Top.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Axes.Top.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Axes.Top.Title.Shadow.Visible = false;
            this.Chart_Yield.BackColor = System.Drawing.Color.Transparent;
            this.Chart_Yield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Chart_Yield.Footer.Font.Shadow.Visible = false;
            this.Chart_Yield.Footer.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Footer.Shadow.Visible = false;
            this.Chart_Yield.Header.Font.Shadow.Visible = false;
            this.Chart_Yield.Header.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Header.Shadow.Visible = false;
            this.Chart_Yield.Legend.Font.Shadow.Visible = false;
            this.Chart_Yield.Legend.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Legend.Title.Font.Shadow.Visible = false;
            this.Chart_Yield.Legend.Title.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.Legend.Title.Pen.Visible = false;
            this.Chart_Yield.Legend.Title.Shadow.Visible = false;
            this.Chart_Yield.Location = new System.Drawing.Point(0, 0);
            this.Chart_Yield.Name = "Chart_Yield";
            this.Chart_Yield.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Chart_Yield.Panel.Shadow.Visible = false;
            this.Chart_Yield.Size = new System.Drawing.Size(786, 241);
            this.Chart_Yield.SubFooter.Font.Shadow.Visible = false;
            this.Chart_Yield.SubFooter.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.SubFooter.Shadow.Visible = false;
            this.Chart_Yield.SubHeader.Font.Shadow.Visible = false;
            this.Chart_Yield.SubHeader.Font.Unit = System.Drawing.GraphicsUnit.World;
            this.Chart_Yield.SubHeader.Shadow.Visible = false;
            this.Chart_Yield.TabIndex = 0;
            this.Chart_Yield.Walls.Back.AutoHide = false;
            this.Chart_Yield.Walls.Back.Shadow.Visible = false;
            this.Chart_Yield.Walls.Bottom.AutoHide = false;
            this.Chart_Yield.Walls.Bottom.Shadow.Visible = false;
            this.Chart_Yield.Walls.Left.AutoHide = false;
            this.Chart_Yield.Walls.Left.Shadow.Visible = false;
            this.Chart_Yield.Walls.Right.AutoHide = false;
            this.Chart_Yield.Walls.Right.Shadow.Visible = false;
            // 
            // TabPage_YieldTabularView
            // 
            this.TabPage_YieldTabularView.Controls.Add(this.DataGridView_Yield);
            this.TabPage_YieldTabularView.ImageKey = "Table.png";
            this.TabPage_YieldTabularView.Location = new System.Drawing.Point(4, 4);
            this.TabPage_YieldTabularView.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage_YieldTabularView.Name = "TabPage_YieldTabularView";
            this.TabPage_YieldTabularView.Size = new System.Drawing.Size(786, 241);
            this.TabPage_YieldTabularView.TabIndex = 1;
            this.TabPage_YieldTabularView.Text = "Tabular View";
            this.TabPage_YieldTabularView.UseVisualStyleBackColor = true;
            // 
            // DataGridView_Yield
            // 
            this.DataGridView_Yield.AllowUserToAddRows = false;
            this.DataGridView_Yield.AllowUserToDeleteRows = false;
            this.DataGridView_Yield.AllowUserToResizeColumns = false;
            this.DataGridView_Yield.AllowUserToResizeRows = false;
            this.DataGridView_Yield.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Yield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_Yield.EnableHeadersVisualStyles = false;
            this.DataGridView_Yield.Location = new System.Drawing.Point(0, 0);
            this.DataGridView_Yield.Margin = new System.Windows.Forms.Padding(0);
            this.DataGridView_Yield.Name = "DataGridView_Yield";
            this.DataGridView_Yield.ReadOnly = true;
            this.DataGridView_Yield.RowHeadersVisible = false;
            this.DataGridView_Yield.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_Yield.Size = new System.Drawing.Size(786, 241);
            this.DataGridView_Yield.TabIndex = 0;
            // 
            // ImageList_Icons24Bit
            // 
            this.ImageList_Icons24Bit.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList_Icons24Bit.ImageStream")));
            this.ImageList_Icons24Bit.TransparentColor = System.Drawing.Color.Green;
            this.ImageList_Icons24Bit.Images.SetKeyName(0, "3d bar chart SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(1, "3d bar chart.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(2, "3d graph SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(3, "3d graph.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(4, "Abort SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(5, "Abort.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(6, "About SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(7, "About.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(8, "Access key SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(9, "Access key.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(10, "Add SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(11, "Add.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(12, "Address book SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(13, "Address book.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(14, "Apply SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(15, "Apply.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(16, "Back SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(17, "Back.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(18, "Binary data SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(19, "Binary data.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(20, "Book SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(21, "Book.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(22, "Calculator SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(23, "Calculator.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(24, "Cancel SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(25, "Cancel.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(26, "Close SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(27, "Close.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(28, "Computer SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(29, "Computer.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(30, "Copy SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(31, "Copy.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(32, "Credit cards SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(33, "Credit cards.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(34, "Cut SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(35, "Cut.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(36, "Database SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(37, "Database.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(38, "Delete SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(39, "Delete.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(40, "Delivery SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(41, "Delivery.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(42, "Disaster SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(43, "Disaster.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(44, "Dollar SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(45, "Dollar.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(46, "Energy SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(47, "Energy.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(48, "Erase SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(49, "Erase.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(50, "Feather SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(51, "Feather.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(52, "Folder SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(53, "Folder.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(54, "Forward SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(55, "Forward.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(56, "Full recycle bin SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(57, "Full recycle bin.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(58, "Gear SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(59, "Gear.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(60, "Handshake SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(61, "Handshake.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(62, "Help SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(63, "Help.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(64, "History SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(65, "History.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(66, "Home page SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(67, "Home page.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(68, "Home SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(69, "Home.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(70, "Info SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(71, "Info.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(72, "Keys SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(73, "Keys.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(74, "List SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(75, "List.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(76, "Lock SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(77, "Lock.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(78, "Logout SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(79, "Logout.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(80, "Mail SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(81, "Mail.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(82, "Message SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(83, "Message.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(84, "Music SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(85, "Music.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(86, "New document SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(87, "New document.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(88, "No entry SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(89, "No entry.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(90, "No SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(91, "No.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(92, "Notes SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(93, "Notes.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(94, "OK SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(95, "OK.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(96, "Open lock SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(97, "Open lock.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(98, "Options SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(99, "Options.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(100, "Paste SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(101, "Paste.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(102, "Phone SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(103, "Phone.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(104, "Pie chart SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(105, "Pie chart.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(106, "Price-list SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(107, "Price-list.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(108, "Print SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(109, "Print.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(110, "Problem SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(111, "Problem.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(112, "Properties SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(113, "Properties.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(114, "Query SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(115, "Query.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(116, "Question SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(117, "Question.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(118, "Recycle bin SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(119, "Recycle bin.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(120, "Recycling SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(121, "Recycling.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(122, "Red gear SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(123, "Red gear.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(124, "Redo SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(125, "Redo.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(126, "Refresh SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(127, "Refresh.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(128, "Remove SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(129, "Remove.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(130, "Repair SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(131, "Repair.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(132, "Report SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(133, "Report.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(134, "Reports SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(135, "Reports.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(136, "Save all SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(137, "Save all.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(138, "Save file SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(139, "Save file.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(140, "Schedule SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(141, "Schedule.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(142, "Search SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(143, "Search.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(144, "Settings SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(145, "Settings.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(146, "Shield SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(147, "Shield.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(148, "Stop SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(149, "Stop.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(150, "Table SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(151, "Table.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(152, "Tables SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(153, "Tables.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(154, "Text document SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(155, "Text document.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(156, "Time SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(157, "Time.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(158, "Tip of the day SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(159, "Tip of the day.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(160, "Turn off SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(161, "Turn off.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(162, "Undo SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(163, "Undo.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(164, "Unlock SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(165, "Unlock.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(166, "Update SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(167, "Update.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(168, "Users folders SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(169, "Users folders.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(170, "Volume SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(171, "Volume.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(172, "Warning SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(173, "Warning.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(174, "Web SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(175, "Web.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(176, "Write e-mail SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(177, "Write e-mail.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(178, "Yes SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(179, "Yes.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(180, "Zoom in SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(181, "Zoom in.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(182, "Zoom out SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(183, "Zoom out.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(184, "Zoom SH.png");
            this.ImageList_Icons24Bit.Images.SetKeyName(185, "Zoom.png");
            // 
            // TabPage_Bootloader
            // 
            this.TabPage_Bootloader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(91)))), ((int)(((byte)(120)))));
            this.TabPage_Bootloader.Controls.Add(this.TabContent_Bootloader);
            this.TabPage_Bootloader.ImageKey = "Update.png";
            this.TabPage_Bootloader.Location = new System.Drawing.Point(4, 31);
            this.TabPage_Bootloader.Name = "TabPage_Bootloader";
            this.TabPage_Bootloader.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_Bootloader.TabIndex = 1;
            this.TabPage_Bootloader.Text = "Bootloader";
            // 
            // TabContent_Bootloader
            // 
            this.TabContent_Bootloader.CaptionText = "jalvalioLabel1";
            this.TabContent_Bootloader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Bootloader.Location = new System.Drawing.Point(0, 0);
            this.TabContent_Bootloader.Name = "TabContent_Bootloader";
            // 
            // TabContent_Bootloader.PanelContentProject
            // 
            this.TabContent_Bootloader.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Bootloader.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_Bootloader.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_Bootloader.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_Bootloader.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_Bootloader.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_Bootloader.PanelContents
            // 
            this.TabContent_Bootloader.PanelContents.Controls.Add(this.TableLayoutPanel_Bootloader);
            this.TabContent_Bootloader.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_Bootloader.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_Bootloader.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_Bootloader.PanelContents.Name = "PanelContents";
            this.TabContent_Bootloader.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_Bootloader.PanelContents.TabIndex = 0;
            this.TabContent_Bootloader.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_Bootloader.TabIndex = 0;
            // 
            // TableLayoutPanel_Bootloader
            // 
            this.TableLayoutPanel_Bootloader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TableLayoutPanel_Bootloader.ColumnCount = 3;
            this.TableLayoutPanel_Bootloader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Bootloader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Bootloader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Bootloader.Controls.Add(this.GroupBox_SoftwareComponents, 1, 1);
            this.TableLayoutPanel_Bootloader.Controls.Add(this.GroupBox_Bootloader, 1, 2);
            this.TableLayoutPanel_Bootloader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Bootloader.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_Bootloader.Name = "TableLayoutPanel_Bootloader";
            this.TableLayoutPanel_Bootloader.RowCount = 4;
            this.TableLayoutPanel_Bootloader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Bootloader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Bootloader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.TableLayoutPanel_Bootloader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_Bootloader.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_Bootloader.TabIndex = 0;
            // 
            // GroupBox_SoftwareComponents
            // 
            this.GroupBox_SoftwareComponents.Controls.Add(this.DataGridView_BootloaderPackages);
            this.GroupBox_SoftwareComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_SoftwareComponents.Location = new System.Drawing.Point(6, 6);
            this.GroupBox_SoftwareComponents.Name = "GroupBox_SoftwareComponents";
            this.GroupBox_SoftwareComponents.Size = new System.Drawing.Size(782, 287);
            this.GroupBox_SoftwareComponents.TabIndex = 8;
            this.GroupBox_SoftwareComponents.TabStop = false;
            this.GroupBox_SoftwareComponents.Text = "Softare Components";
            // 
            // DataGridView_BootloaderPackages
            // 
            this.DataGridView_BootloaderPackages.AllowUserToAddRows = false;
            this.DataGridView_BootloaderPackages.AllowUserToDeleteRows = false;
            this.DataGridView_BootloaderPackages.AllowUserToResizeColumns = false;
            this.DataGridView_BootloaderPackages.AllowUserToResizeRows = false;
            this.DataGridView_BootloaderPackages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_BootloaderPackages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Index,
            this.Column_Name,
            this.Column_Version});
            this.DataGridView_BootloaderPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_BootloaderPackages.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridView_BootloaderPackages.Enabled = false;
            this.DataGridView_BootloaderPackages.EnableHeadersVisualStyles = false;
            this.DataGridView_BootloaderPackages.Location = new System.Drawing.Point(3, 17);
            this.DataGridView_BootloaderPackages.MultiSelect = false;
            this.DataGridView_BootloaderPackages.Name = "DataGridView_BootloaderPackages";
            this.DataGridView_BootloaderPackages.ReadOnly = true;
            this.DataGridView_BootloaderPackages.RowHeadersVisible = false;
            this.DataGridView_BootloaderPackages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_BootloaderPackages.Size = new System.Drawing.Size(776, 267);
            this.DataGridView_BootloaderPackages.TabIndex = 3;
            // 
            // Column_Index
            // 
            this.Column_Index.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column_Index.HeaderText = "Index";
            this.Column_Index.Name = "Column_Index";
            this.Column_Index.ReadOnly = true;
            this.Column_Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Index.Width = 42;
            // 
            // Column_Name
            // 
            this.Column_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column_Name.HeaderText = "Name";
            this.Column_Name.Name = "Column_Name";
            this.Column_Name.ReadOnly = true;
            this.Column_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Name.Width = 47;
            // 
            // Column_Version
            // 
            this.Column_Version.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Version.HeaderText = "Version";
            this.Column_Version.Name = "Column_Version";
            this.Column_Version.ReadOnly = true;
            this.Column_Version.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // GroupBox_Bootloader
            // 
            this.GroupBox_Bootloader.Controls.Add(this.Button_Bootloader_StartUpdate);
            this.GroupBox_Bootloader.Controls.Add(this.Button_Bootloader_OpenFile);
            this.GroupBox_Bootloader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_Bootloader.Location = new System.Drawing.Point(6, 299);
            this.GroupBox_Bootloader.Name = "GroupBox_Bootloader";
            this.GroupBox_Bootloader.Size = new System.Drawing.Size(782, 57);
            this.GroupBox_Bootloader.TabIndex = 7;
            this.GroupBox_Bootloader.TabStop = false;
            this.GroupBox_Bootloader.Text = "Bootloader Control";
            // 
            // Button_Bootloader_StartUpdate
            // 
            this.Button_Bootloader_StartUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Bootloader_StartUpdate.Location = new System.Drawing.Point(626, 16);
            this.Button_Bootloader_StartUpdate.Name = "Button_Bootloader_StartUpdate";
            this.Button_Bootloader_StartUpdate.Size = new System.Drawing.Size(150, 30);
            this.Button_Bootloader_StartUpdate.TabIndex = 1;
            this.Button_Bootloader_StartUpdate.Text = "Update";
            this.Button_Bootloader_StartUpdate.UseVisualStyleBackColor = false;
            this.Button_Bootloader_StartUpdate.Click += new System.EventHandler(this.Button_Bootloader_StartUpdate_Click);
            // 
            // Button_Bootloader_OpenFile
            // 
            this.Button_Bootloader_OpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Bootloader_OpenFile.Location = new System.Drawing.Point(470, 16);
            this.Button_Bootloader_OpenFile.Name = "Button_Bootloader_OpenFile";
            this.Button_Bootloader_OpenFile.Size = new System.Drawing.Size(150, 30);
            this.Button_Bootloader_OpenFile.TabIndex = 1;
            this.Button_Bootloader_OpenFile.Text = "Open";
            this.Button_Bootloader_OpenFile.UseVisualStyleBackColor = false;
            this.Button_Bootloader_OpenFile.Click += new System.EventHandler(this.Button_Bootloader_OpenFile_Click);
            // 
            // TabPage_MeasurementValues
            // 
            this.TabPage_MeasurementValues.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(91)))), ((int)(((byte)(120)))));
            this.TabPage_MeasurementValues.Controls.Add(this.TabContent_MeasurementValues);
            this.TabPage_MeasurementValues.ImageKey = "Notes.png";
            this.TabPage_MeasurementValues.Location = new System.Drawing.Point(4, 31);
            this.TabPage_MeasurementValues.Name = "TabPage_MeasurementValues";
            this.TabPage_MeasurementValues.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_MeasurementValues.TabIndex = 2;
            this.TabPage_MeasurementValues.Text = "Measurement Values";
            // 
            // TabContent_MeasurementValues
            // 
            this.TabContent_MeasurementValues.CaptionText = "Measurement Values";
            this.TabContent_MeasurementValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_MeasurementValues.Location = new System.Drawing.Point(0, 0);
            this.TabContent_MeasurementValues.Name = "TabContent_MeasurementValues";
            // 
            // TabContent_MeasurementValues.PanelContentProject
            // 
            this.TabContent_MeasurementValues.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_MeasurementValues.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_MeasurementValues.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_MeasurementValues.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_MeasurementValues.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_MeasurementValues.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_MeasurementValues.PanelContents
            // 
            this.TabContent_MeasurementValues.PanelContents.Controls.Add(this.TableLayoutPanel_MeasurementValues);
            this.TabContent_MeasurementValues.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_MeasurementValues.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_MeasurementValues.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_MeasurementValues.PanelContents.Name = "PanelContents";
            this.TabContent_MeasurementValues.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_MeasurementValues.PanelContents.TabIndex = 0;
            this.TabContent_MeasurementValues.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_MeasurementValues.TabIndex = 2;
            // 
            // TableLayoutPanel_MeasurementValues
            // 
            this.TableLayoutPanel_MeasurementValues.ColumnCount = 3;
            this.TableLayoutPanel_MeasurementValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_MeasurementValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_MeasurementValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_MeasurementValues.Controls.Add(this.GroupBox_MeasurementValues, 1, 2);
            this.TableLayoutPanel_MeasurementValues.Controls.Add(this.FlowLayoutPanel_MeasurementValues, 0, 0);
            this.TableLayoutPanel_MeasurementValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_MeasurementValues.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_MeasurementValues.Name = "TableLayoutPanel_MeasurementValues";
            this.TableLayoutPanel_MeasurementValues.RowCount = 4;
            this.TableLayoutPanel_MeasurementValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_MeasurementValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_MeasurementValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.TableLayoutPanel_MeasurementValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_MeasurementValues.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_MeasurementValues.TabIndex = 0;
            // 
            // GroupBox_MeasurementValues
            // 
            this.GroupBox_MeasurementValues.Controls.Add(this.Button_MessurementRefresh);
            this.GroupBox_MeasurementValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_MeasurementValues.Location = new System.Drawing.Point(6, 306);
            this.GroupBox_MeasurementValues.Name = "GroupBox_MeasurementValues";
            this.GroupBox_MeasurementValues.Size = new System.Drawing.Size(782, 50);
            this.GroupBox_MeasurementValues.TabIndex = 1;
            this.GroupBox_MeasurementValues.TabStop = false;
            this.GroupBox_MeasurementValues.Text = "Measurement Control";
            // 
            // Button_MessurementRefresh
            // 
            this.Button_MessurementRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_MessurementRefresh.Enabled = false;
            this.Button_MessurementRefresh.Location = new System.Drawing.Point(626, 14);
            this.Button_MessurementRefresh.Name = "Button_MessurementRefresh";
            this.Button_MessurementRefresh.Size = new System.Drawing.Size(150, 30);
            this.Button_MessurementRefresh.TabIndex = 0;
            this.Button_MessurementRefresh.Text = "Refresh";
            this.Button_MessurementRefresh.UseVisualStyleBackColor = false;
            this.Button_MessurementRefresh.Click += new System.EventHandler(this.jalvalioButton_MessurementUpdate_Click);
            // 
            // FlowLayoutPanel_MeasurementValues
            // 
            this.FlowLayoutPanel_MeasurementValues.AutoScroll = true;
            this.TableLayoutPanel_MeasurementValues.SetColumnSpan(this.FlowLayoutPanel_MeasurementValues, 3);
            this.FlowLayoutPanel_MeasurementValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel_MeasurementValues.Location = new System.Drawing.Point(3, 3);
            this.FlowLayoutPanel_MeasurementValues.Name = "FlowLayoutPanel_MeasurementValues";
            this.TableLayoutPanel_MeasurementValues.SetRowSpan(this.FlowLayoutPanel_MeasurementValues, 2);
            this.FlowLayoutPanel_MeasurementValues.Size = new System.Drawing.Size(788, 297);
            this.FlowLayoutPanel_MeasurementValues.TabIndex = 0;
            // 
            // TabPage_CountryCode
            // 
            this.TabPage_CountryCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(91)))), ((int)(((byte)(120)))));
            this.TabPage_CountryCode.Controls.Add(this.TabContent_CountryCode);
            this.TabPage_CountryCode.ImageKey = "Web.png";
            this.TabPage_CountryCode.Location = new System.Drawing.Point(4, 31);
            this.TabPage_CountryCode.Name = "TabPage_CountryCode";
            this.TabPage_CountryCode.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_CountryCode.TabIndex = 4;
            this.TabPage_CountryCode.Text = "Country Code";
            // 
            // TabContent_CountryCode
            // 
            this.TabContent_CountryCode.CaptionText = "CountryCode";
            this.TabContent_CountryCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_CountryCode.Location = new System.Drawing.Point(0, 0);
            this.TabContent_CountryCode.Name = "TabContent_CountryCode";
            // 
            // TabContent_CountryCode.PanelContentProject
            // 
            this.TabContent_CountryCode.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_CountryCode.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_CountryCode.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_CountryCode.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_CountryCode.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_CountryCode.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_CountryCode.PanelContents
            // 
            this.TabContent_CountryCode.PanelContents.Controls.Add(this.TableLayoutPanel_CountryCode);
            this.TabContent_CountryCode.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_CountryCode.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_CountryCode.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_CountryCode.PanelContents.Name = "PanelContents";
            this.TabContent_CountryCode.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_CountryCode.PanelContents.TabIndex = 0;
            this.TabContent_CountryCode.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_CountryCode.TabIndex = 0;
            // 
            // TableLayoutPanel_CountryCode
            // 
            this.TableLayoutPanel_CountryCode.ColumnCount = 4;
            this.TableLayoutPanel_CountryCode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_CountryCode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_CountryCode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 219F));
            this.TableLayoutPanel_CountryCode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_CountryCode.Controls.Add(this.GroupBox_CountryCodeControl, 1, 2);
            this.TableLayoutPanel_CountryCode.Controls.Add(this.GroupBox_CountryCodeDeviceSettings, 2, 1);
            this.TableLayoutPanel_CountryCode.Controls.Add(this.GroupBox_CountryCodeList, 1, 1);
            this.TableLayoutPanel_CountryCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_CountryCode.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_CountryCode.Name = "TableLayoutPanel_CountryCode";
            this.TableLayoutPanel_CountryCode.RowCount = 4;
            this.TableLayoutPanel_CountryCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_CountryCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_CountryCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.TableLayoutPanel_CountryCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_CountryCode.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_CountryCode.TabIndex = 0;
            // 
            // GroupBox_CountryCodeControl
            // 
            this.GroupBox_CountryCodeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TableLayoutPanel_CountryCode.SetColumnSpan(this.GroupBox_CountryCodeControl, 2);
            this.GroupBox_CountryCodeControl.Controls.Add(this.Button_CountryCode_Read);
            this.GroupBox_CountryCodeControl.Controls.Add(this.Button_CountryCode_Write);
            this.GroupBox_CountryCodeControl.Controls.Add(this.Button_CountryCode_Delete);
            this.GroupBox_CountryCodeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_CountryCodeControl.Location = new System.Drawing.Point(6, 306);
            this.GroupBox_CountryCodeControl.Name = "GroupBox_CountryCodeControl";
            this.GroupBox_CountryCodeControl.Size = new System.Drawing.Size(782, 50);
            this.GroupBox_CountryCodeControl.TabIndex = 5;
            this.GroupBox_CountryCodeControl.TabStop = false;
            this.GroupBox_CountryCodeControl.Text = "Country Code Control";
            // 
            // Button_CountryCode_Read
            // 
            this.Button_CountryCode_Read.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_CountryCode_Read.AutoSize = true;
            this.Button_CountryCode_Read.Enabled = false;
            this.Button_CountryCode_Read.Location = new System.Drawing.Point(626, 14);
            this.Button_CountryCode_Read.Name = "Button_CountryCode_Read";
            this.Button_CountryCode_Read.Size = new System.Drawing.Size(150, 30);
            this.Button_CountryCode_Read.TabIndex = 1;
            this.Button_CountryCode_Read.Text = "Read";
            this.Button_CountryCode_Read.UseVisualStyleBackColor = false;
            this.Button_CountryCode_Read.Click += new System.EventHandler(this.Button_CountryCode_Read_Click);
            // 
            // Button_CountryCode_Write
            // 
            this.Button_CountryCode_Write.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_CountryCode_Write.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Button_CountryCode_Write.Enabled = false;
            this.Button_CountryCode_Write.Location = new System.Drawing.Point(470, 14);
            this.Button_CountryCode_Write.Name = "Button_CountryCode_Write";
            this.Button_CountryCode_Write.Size = new System.Drawing.Size(150, 30);
            this.Button_CountryCode_Write.TabIndex = 1;
            this.Button_CountryCode_Write.Text = "Write";
            this.Button_CountryCode_Write.UseVisualStyleBackColor = false;
            this.Button_CountryCode_Write.Click += new System.EventHandler(this.Button_CountryCode_Write_Click);
            // 
            // Button_CountryCode_Delete
            // 
            this.Button_CountryCode_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_CountryCode_Delete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Button_CountryCode_Delete.Enabled = false;
            this.Button_CountryCode_Delete.Location = new System.Drawing.Point(314, 14);
            this.Button_CountryCode_Delete.Name = "Button_CountryCode_Delete";
            this.Button_CountryCode_Delete.Size = new System.Drawing.Size(150, 30);
            this.Button_CountryCode_Delete.TabIndex = 1;
            this.Button_CountryCode_Delete.Text = "Delete";
            this.Button_CountryCode_Delete.UseVisualStyleBackColor = false;
            this.Button_CountryCode_Delete.Click += new System.EventHandler(this.Button_CountryCode_Delete_Click);
            // 
            // GroupBox_CountryCodeDeviceSettings
            // 
            this.GroupBox_CountryCodeDeviceSettings.Controls.Add(this.DataGridView_CountryCodeSettings);
            this.GroupBox_CountryCodeDeviceSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_CountryCodeDeviceSettings.Location = new System.Drawing.Point(575, 6);
            this.GroupBox_CountryCodeDeviceSettings.Name = "GroupBox_CountryCodeDeviceSettings";
            this.GroupBox_CountryCodeDeviceSettings.Size = new System.Drawing.Size(213, 294);
            this.GroupBox_CountryCodeDeviceSettings.TabIndex = 8;
            this.GroupBox_CountryCodeDeviceSettings.TabStop = false;
            this.GroupBox_CountryCodeDeviceSettings.Text = "InverterSettings";
            // 
            // DataGridView_CountryCodeSettings
            // 
            this.DataGridView_CountryCodeSettings.AllowUserToAddRows = false;
            this.DataGridView_CountryCodeSettings.AllowUserToDeleteRows = false;
            this.DataGridView_CountryCodeSettings.AllowUserToResizeColumns = false;
            this.DataGridView_CountryCodeSettings.AllowUserToResizeRows = false;
            this.DataGridView_CountryCodeSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_CountryCodeSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Address,
            this.Column_Setting});
            this.DataGridView_CountryCodeSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_CountryCodeSettings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridView_CountryCodeSettings.EnableHeadersVisualStyles = false;
            this.DataGridView_CountryCodeSettings.Location = new System.Drawing.Point(3, 17);
            this.DataGridView_CountryCodeSettings.MultiSelect = false;
            this.DataGridView_CountryCodeSettings.Name = "DataGridView_CountryCodeSettings";
            this.DataGridView_CountryCodeSettings.ReadOnly = true;
            this.DataGridView_CountryCodeSettings.RowHeadersVisible = false;
            this.DataGridView_CountryCodeSettings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_CountryCodeSettings.Size = new System.Drawing.Size(207, 274);
            this.DataGridView_CountryCodeSettings.TabIndex = 3;
            this.DataGridView_CountryCodeSettings.SelectionChanged += new System.EventHandler(this.DataGridView_CountryCodeSettings_SelectionChanged);
            // 
            // Column_Address
            // 
            this.Column_Address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column_Address.HeaderText = "Address";
            this.Column_Address.Name = "Column_Address";
            this.Column_Address.ReadOnly = true;
            this.Column_Address.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Address.Width = 59;
            // 
            // Column_Setting
            // 
            this.Column_Setting.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Setting.HeaderText = "Setting";
            this.Column_Setting.Name = "Column_Setting";
            this.Column_Setting.ReadOnly = true;
            // 
            // GroupBox_CountryCodeList
            // 
            this.GroupBox_CountryCodeList.Controls.Add(this.DataGridView_CountryCode);
            this.GroupBox_CountryCodeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_CountryCodeList.Location = new System.Drawing.Point(6, 6);
            this.GroupBox_CountryCodeList.Name = "GroupBox_CountryCodeList";
            this.GroupBox_CountryCodeList.Size = new System.Drawing.Size(563, 294);
            this.GroupBox_CountryCodeList.TabIndex = 6;
            this.GroupBox_CountryCodeList.TabStop = false;
            this.GroupBox_CountryCodeList.Text = "Possible Country Codes ";
            // 
            // DataGridView_CountryCode
            // 
            this.DataGridView_CountryCode.AllowUserToAddRows = false;
            this.DataGridView_CountryCode.AllowUserToDeleteRows = false;
            this.DataGridView_CountryCode.AllowUserToResizeColumns = false;
            this.DataGridView_CountryCode.AllowUserToResizeRows = false;
            this.DataGridView_CountryCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_CountryCode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Code,
            this.Column_Name2,
            this.Column_Description});
            this.DataGridView_CountryCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_CountryCode.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridView_CountryCode.EnableHeadersVisualStyles = false;
            this.DataGridView_CountryCode.Location = new System.Drawing.Point(3, 17);
            this.DataGridView_CountryCode.MultiSelect = false;
            this.DataGridView_CountryCode.Name = "DataGridView_CountryCode";
            this.DataGridView_CountryCode.ReadOnly = true;
            this.DataGridView_CountryCode.RowHeadersVisible = false;
            this.DataGridView_CountryCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_CountryCode.Size = new System.Drawing.Size(557, 274);
            this.DataGridView_CountryCode.TabIndex = 3;
            this.DataGridView_CountryCode.SelectionChanged += new System.EventHandler(this.DataGridView_CountryCode_SelectionChanged);
            // 
            // Column_Code
            // 
            this.Column_Code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Code.HeaderText = "Code";
            this.Column_Code.Name = "Column_Code";
            this.Column_Code.ReadOnly = true;
            this.Column_Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Name2
            // 
            this.Column_Name2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column_Name2.HeaderText = "Name";
            this.Column_Name2.Name = "Column_Name2";
            this.Column_Name2.ReadOnly = true;
            this.Column_Name2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Name2.Width = 47;
            // 
            // Column_Description
            // 
            this.Column_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Description.HeaderText = "Description";
            this.Column_Description.Name = "Column_Description";
            this.Column_Description.ReadOnly = true;
            // 
            // TabPage_ErrorLog
            // 
            this.TabPage_ErrorLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(91)))), ((int)(((byte)(120)))));
            this.TabPage_ErrorLog.Controls.Add(this.TabContent_ErrorLog);
            this.TabPage_ErrorLog.ImageKey = "Problem.png";
            this.TabPage_ErrorLog.Location = new System.Drawing.Point(4, 31);
            this.TabPage_ErrorLog.Name = "TabPage_ErrorLog";
            this.TabPage_ErrorLog.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_ErrorLog.TabIndex = 5;
            this.TabPage_ErrorLog.Text = "Error Log";
            // 
            // TabContent_ErrorLog
            // 
            this.TabContent_ErrorLog.CaptionText = "ErrorLog";
            this.TabContent_ErrorLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_ErrorLog.Location = new System.Drawing.Point(0, 0);
            this.TabContent_ErrorLog.Name = "TabContent_ErrorLog";
            // 
            // TabContent_ErrorLog.PanelContentProject
            // 
            this.TabContent_ErrorLog.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_ErrorLog.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_ErrorLog.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_ErrorLog.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_ErrorLog.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_ErrorLog.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_ErrorLog.PanelContents
            // 
            this.TabContent_ErrorLog.PanelContents.Controls.Add(this.TableLayoutPanel_ErrorLog);
            this.TabContent_ErrorLog.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_ErrorLog.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_ErrorLog.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_ErrorLog.PanelContents.Name = "PanelContents";
            this.TabContent_ErrorLog.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_ErrorLog.PanelContents.TabIndex = 0;
            this.TabContent_ErrorLog.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_ErrorLog.TabIndex = 0;
            // 
            // TableLayoutPanel_ErrorLog
            // 
            this.TableLayoutPanel_ErrorLog.ColumnCount = 3;
            this.TableLayoutPanel_ErrorLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_ErrorLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_ErrorLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_ErrorLog.Controls.Add(this.GroupBox_ErrorLogTable, 1, 1);
            this.TableLayoutPanel_ErrorLog.Controls.Add(this.GroupBox_ErrorLogControl, 1, 2);
            this.TableLayoutPanel_ErrorLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_ErrorLog.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_ErrorLog.Name = "TableLayoutPanel_ErrorLog";
            this.TableLayoutPanel_ErrorLog.RowCount = 4;
            this.TableLayoutPanel_ErrorLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_ErrorLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_ErrorLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TableLayoutPanel_ErrorLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_ErrorLog.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_ErrorLog.TabIndex = 0;
            // 
            // GroupBox_ErrorLogTable
            // 
            this.GroupBox_ErrorLogTable.Controls.Add(this.DataGridView_Errors);
            this.GroupBox_ErrorLogTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_ErrorLogTable.Location = new System.Drawing.Point(6, 6);
            this.GroupBox_ErrorLogTable.Name = "GroupBox_ErrorLogTable";
            this.GroupBox_ErrorLogTable.Size = new System.Drawing.Size(782, 290);
            this.GroupBox_ErrorLogTable.TabIndex = 7;
            this.GroupBox_ErrorLogTable.TabStop = false;
            this.GroupBox_ErrorLogTable.Text = "ErrorList";
            // 
            // DataGridView_Errors
            // 
            this.DataGridView_Errors.AllowUserToAddRows = false;
            this.DataGridView_Errors.AllowUserToDeleteRows = false;
            this.DataGridView_Errors.AllowUserToResizeColumns = false;
            this.DataGridView_Errors.AllowUserToResizeRows = false;
            this.DataGridView_Errors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_Errors.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_Errors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Errors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Device,
            this.Column_Type,
            this.Column_Text,
            this.Column_Start,
            this.Column_End,
            this.Column_State,
            this.Column_Count});
            this.DataGridView_Errors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_Errors.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridView_Errors.EnableHeadersVisualStyles = false;
            this.DataGridView_Errors.Location = new System.Drawing.Point(3, 17);
            this.DataGridView_Errors.MultiSelect = false;
            this.DataGridView_Errors.Name = "DataGridView_Errors";
            this.DataGridView_Errors.ReadOnly = true;
            this.DataGridView_Errors.RowHeadersVisible = false;
            this.DataGridView_Errors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_Errors.Size = new System.Drawing.Size(776, 270);
            this.DataGridView_Errors.TabIndex = 1;
            this.DataGridView_Errors.SelectionChanged += new System.EventHandler(this.DataGridView_Errors_SelectionChanged);
            // 
            // Column_Device
            // 
            this.Column_Device.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column_Device.FillWeight = 35.7868F;
            this.Column_Device.HeaderText = "Device";
            this.Column_Device.MinimumWidth = 20;
            this.Column_Device.Name = "Column_Device";
            this.Column_Device.ReadOnly = true;
            this.Column_Device.Width = 69;
            // 
            // Column_Type
            // 
            this.Column_Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Type.FillWeight = 20F;
            this.Column_Type.HeaderText = "Type";
            this.Column_Type.MinimumWidth = 40;
            this.Column_Type.Name = "Column_Type";
            this.Column_Type.ReadOnly = true;
            this.Column_Type.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Type.Width = 40;
            // 
            // Column_Text
            // 
            this.Column_Text.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Text.HeaderText = "Text";
            this.Column_Text.MinimumWidth = 40;
            this.Column_Text.Name = "Column_Text";
            this.Column_Text.ReadOnly = true;
            // 
            // Column_Start
            // 
            this.Column_Start.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column_Start.HeaderText = "Start";
            this.Column_Start.MinimumWidth = 50;
            this.Column_Start.Name = "Column_Start";
            this.Column_Start.ReadOnly = true;
            this.Column_Start.Width = 57;
            // 
            // Column_End
            // 
            this.Column_End.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column_End.HeaderText = "End";
            this.Column_End.MinimumWidth = 50;
            this.Column_End.Name = "Column_End";
            this.Column_End.ReadOnly = true;
            this.Column_End.Width = 54;
            // 
            // Column_State
            // 
            this.Column_State.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column_State.HeaderText = "State";
            this.Column_State.MinimumWidth = 50;
            this.Column_State.Name = "Column_State";
            this.Column_State.ReadOnly = true;
            this.Column_State.Width = 60;
            // 
            // Column_Count
            // 
            this.Column_Count.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column_Count.HeaderText = "Count";
            this.Column_Count.MinimumWidth = 50;
            this.Column_Count.Name = "Column_Count";
            this.Column_Count.ReadOnly = true;
            this.Column_Count.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Count.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Count.Width = 50;
            // 
            // GroupBox_ErrorLogControl
            // 
            this.GroupBox_ErrorLogControl.Controls.Add(this.Button_ErrorLog_Read);
            this.GroupBox_ErrorLogControl.Controls.Add(this.Button_ErrorLog_DeleteCompletly);
            this.GroupBox_ErrorLogControl.Controls.Add(this.Button_ErrorLog_DeleteInDB);
            this.GroupBox_ErrorLogControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_ErrorLogControl.Location = new System.Drawing.Point(6, 302);
            this.GroupBox_ErrorLogControl.Name = "GroupBox_ErrorLogControl";
            this.GroupBox_ErrorLogControl.Size = new System.Drawing.Size(782, 54);
            this.GroupBox_ErrorLogControl.TabIndex = 6;
            this.GroupBox_ErrorLogControl.TabStop = false;
            this.GroupBox_ErrorLogControl.Text = "ErrorLog Control";
            // 
            // Button_ErrorLog_Read
            // 
            this.Button_ErrorLog_Read.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ErrorLog_Read.Enabled = false;
            this.Button_ErrorLog_Read.Location = new System.Drawing.Point(624, 15);
            this.Button_ErrorLog_Read.Name = "Button_ErrorLog_Read";
            this.Button_ErrorLog_Read.Size = new System.Drawing.Size(150, 30);
            this.Button_ErrorLog_Read.TabIndex = 1;
            this.Button_ErrorLog_Read.Text = "Read";
            this.Button_ErrorLog_Read.UseVisualStyleBackColor = false;
            this.Button_ErrorLog_Read.Click += new System.EventHandler(this.Button_ErrorLog_Read_Click);
            // 
            // Button_ErrorLog_DeleteCompletly
            // 
            this.Button_ErrorLog_DeleteCompletly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ErrorLog_DeleteCompletly.Location = new System.Drawing.Point(313, 15);
            this.Button_ErrorLog_DeleteCompletly.Name = "Button_ErrorLog_DeleteCompletly";
            this.Button_ErrorLog_DeleteCompletly.Size = new System.Drawing.Size(150, 30);
            this.Button_ErrorLog_DeleteCompletly.TabIndex = 1;
            this.Button_ErrorLog_DeleteCompletly.Text = "Delete Completly";
            this.Button_ErrorLog_DeleteCompletly.UseVisualStyleBackColor = false;
            this.Button_ErrorLog_DeleteCompletly.Click += new System.EventHandler(this.Button_ErrorLog_DeleteCompletly_Click);
            // 
            // Button_ErrorLog_DeleteInDB
            // 
            this.Button_ErrorLog_DeleteInDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ErrorLog_DeleteInDB.Enabled = false;
            this.Button_ErrorLog_DeleteInDB.Location = new System.Drawing.Point(469, 15);
            this.Button_ErrorLog_DeleteInDB.Name = "Button_ErrorLog_DeleteInDB";
            this.Button_ErrorLog_DeleteInDB.Size = new System.Drawing.Size(150, 30);
            this.Button_ErrorLog_DeleteInDB.TabIndex = 1;
            this.Button_ErrorLog_DeleteInDB.Text = "Delete in DB";
            this.Button_ErrorLog_DeleteInDB.UseVisualStyleBackColor = false;
            this.Button_ErrorLog_DeleteInDB.Click += new System.EventHandler(this.Button_ErrorLog_Delete_Click);
            // 
            // TabPage_SEM
            // 
            this.TabPage_SEM.Controls.Add(this.TabContent_SEM);
            this.TabPage_SEM.ForeColor = System.Drawing.Color.White;
            this.TabPage_SEM.ImageKey = "Home.png";
            this.TabPage_SEM.Location = new System.Drawing.Point(4, 31);
            this.TabPage_SEM.Name = "TabPage_SEM";
            this.TabPage_SEM.Size = new System.Drawing.Size(1091, 406);
            this.TabPage_SEM.TabIndex = 6;
            this.TabPage_SEM.Text = "SEM";
            // 
            // TabContent_SEM
            // 
            this.TabContent_SEM.CaptionText = "Energy Manager";
            this.TabContent_SEM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_SEM.Location = new System.Drawing.Point(0, 0);
            this.TabContent_SEM.Name = "TabContent_SEM";
            // 
            // TabContent_SEM.PanelContentProject
            // 
            this.TabContent_SEM.PanelContentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_SEM.PanelContentProject.Location = new System.Drawing.Point(8, 8);
            this.TabContent_SEM.PanelContentProject.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_SEM.PanelContentProject.Name = "PanelContentProject";
            this.TabContent_SEM.PanelContentProject.Size = new System.Drawing.Size(273, 390);
            this.TabContent_SEM.PanelContentProject.TabIndex = 1;
            // 
            // TabContent_SEM.PanelContents
            // 
            this.TabContent_SEM.PanelContents.Controls.Add(this.TableLayoutPanel_SEM);
            this.TabContent_SEM.PanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContent_SEM.PanelContents.Location = new System.Drawing.Point(289, 36);
            this.TabContent_SEM.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.TabContent_SEM.PanelContents.Name = "PanelContents";
            this.TabContent_SEM.PanelContents.Size = new System.Drawing.Size(794, 362);
            this.TabContent_SEM.PanelContents.TabIndex = 0;
            this.TabContent_SEM.Size = new System.Drawing.Size(1091, 406);
            this.TabContent_SEM.TabIndex = 0;
            // 
            // TableLayoutPanel_SEM
            // 
            this.TableLayoutPanel_SEM.ColumnCount = 3;
            this.TableLayoutPanel_SEM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_SEM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_SEM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_SEM.Controls.Add(this.GroupBox_SEM_Mode, 1, 1);
            this.TableLayoutPanel_SEM.Controls.Add(this.GroupBox_EnergyManager_Content, 1, 2);
            this.TableLayoutPanel_SEM.Controls.Add(this.GroupBox_EnergyManager_Control, 1, 3);
            this.TableLayoutPanel_SEM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_SEM.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_SEM.Name = "TableLayoutPanel_SEM";
            this.TableLayoutPanel_SEM.RowCount = 5;
            this.TableLayoutPanel_SEM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_SEM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.TableLayoutPanel_SEM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_SEM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TableLayoutPanel_SEM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TableLayoutPanel_SEM.Size = new System.Drawing.Size(794, 362);
            this.TableLayoutPanel_SEM.TabIndex = 0;
            // 
            // GroupBox_SEM_Mode
            // 
            this.GroupBox_SEM_Mode.Controls.Add(this.RadioButton_EnergyManagerMode_ForewardRippleInformation);
            this.GroupBox_SEM_Mode.Controls.Add(this.RadioButton_EnergyManagerMode_RelaisControl);
            this.GroupBox_SEM_Mode.Controls.Add(this.RadioButton_EnergyManagerMode_EasyBox);
            this.GroupBox_SEM_Mode.Controls.Add(this.RadioButton_EnergyManagerMode_PowerManagement);
            this.GroupBox_SEM_Mode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_SEM_Mode.Location = new System.Drawing.Point(6, 6);
            this.GroupBox_SEM_Mode.Name = "GroupBox_SEM_Mode";
            this.GroupBox_SEM_Mode.Size = new System.Drawing.Size(782, 36);
            this.GroupBox_SEM_Mode.TabIndex = 22;
            this.GroupBox_SEM_Mode.TabStop = false;
            // 
            // RadioButton_EnergyManagerMode_ForewardRippleInformation
            // 
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.Checked = true;
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.Location = new System.Drawing.Point(191, 13);
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.Name = "RadioButton_EnergyManagerMode_ForewardRippleInformation";
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.Size = new System.Drawing.Size(191, 19);
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.TabIndex = 0;
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.TabStop = true;
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.Text = "Ripple Control";
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.UseVisualStyleBackColor = false;
            this.RadioButton_EnergyManagerMode_ForewardRippleInformation.CheckedChanged += new System.EventHandler(this.SEMRadioButton_EnergyManagerMode_CheckedChanged);
            // 
            // RadioButton_EnergyManagerMode_RelaisControl
            // 
            this.RadioButton_EnergyManagerMode_RelaisControl.Location = new System.Drawing.Point(397, 13);
            this.RadioButton_EnergyManagerMode_RelaisControl.Name = "RadioButton_EnergyManagerMode_RelaisControl";
            this.RadioButton_EnergyManagerMode_RelaisControl.Size = new System.Drawing.Size(191, 19);
            this.RadioButton_EnergyManagerMode_RelaisControl.TabIndex = 2;
            this.RadioButton_EnergyManagerMode_RelaisControl.Text = "Relais Control";
            this.RadioButton_EnergyManagerMode_RelaisControl.UseVisualStyleBackColor = false;
            this.RadioButton_EnergyManagerMode_RelaisControl.CheckedChanged += new System.EventHandler(this.SEMRadioButton_EnergyManagerMode_CheckedChanged);
            // 
            // RadioButton_EnergyManagerMode_EasyBox
            // 
            this.RadioButton_EnergyManagerMode_EasyBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RadioButton_EnergyManagerMode_EasyBox.Location = new System.Drawing.Point(594, 13);
            this.RadioButton_EnergyManagerMode_EasyBox.Name = "RadioButton_EnergyManagerMode_EasyBox";
            this.RadioButton_EnergyManagerMode_EasyBox.Size = new System.Drawing.Size(156, 19);
            this.RadioButton_EnergyManagerMode_EasyBox.TabIndex = 1;
            this.RadioButton_EnergyManagerMode_EasyBox.Text = "EasyBox Mode";
            this.RadioButton_EnergyManagerMode_EasyBox.UseVisualStyleBackColor = false;
            this.RadioButton_EnergyManagerMode_EasyBox.CheckedChanged += new System.EventHandler(this.SEMRadioButton_EnergyManagerMode_CheckedChanged);
            // 
            // RadioButton_EnergyManagerMode_PowerManagement
            // 
            this.RadioButton_EnergyManagerMode_PowerManagement.Location = new System.Drawing.Point(10, 13);
            this.RadioButton_EnergyManagerMode_PowerManagement.Name = "RadioButton_EnergyManagerMode_PowerManagement";
            this.RadioButton_EnergyManagerMode_PowerManagement.Size = new System.Drawing.Size(199, 19);
            this.RadioButton_EnergyManagerMode_PowerManagement.TabIndex = 1;
            this.RadioButton_EnergyManagerMode_PowerManagement.Text = "Power Management";
            this.RadioButton_EnergyManagerMode_PowerManagement.UseVisualStyleBackColor = false;
            this.RadioButton_EnergyManagerMode_PowerManagement.CheckedChanged += new System.EventHandler(this.SEMRadioButton_EnergyManagerMode_CheckedChanged);
            // 
            // GroupBox_EnergyManager_Content
            // 
            this.GroupBox_EnergyManager_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_EnergyManager_Content.Location = new System.Drawing.Point(6, 48);
            this.GroupBox_EnergyManager_Content.Name = "GroupBox_EnergyManager_Content";
            this.GroupBox_EnergyManager_Content.Size = new System.Drawing.Size(782, 248);
            this.GroupBox_EnergyManager_Content.TabIndex = 2;
            this.GroupBox_EnergyManager_Content.TabStop = false;
            this.GroupBox_EnergyManager_Content.Text = "Energie Manager Configuration";
            // 
            // GroupBox_EnergyManager_Control
            // 
            this.GroupBox_EnergyManager_Control.Controls.Add(this.Button_EnergieManager_Receive);
            this.GroupBox_EnergyManager_Control.Controls.Add(this.Button_EnergieManager_Send);
            this.GroupBox_EnergyManager_Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_EnergyManager_Control.Location = new System.Drawing.Point(6, 302);
            this.GroupBox_EnergyManager_Control.Name = "GroupBox_EnergyManager_Control";
            this.GroupBox_EnergyManager_Control.Size = new System.Drawing.Size(782, 54);
            this.GroupBox_EnergyManager_Control.TabIndex = 1;
            this.GroupBox_EnergyManager_Control.TabStop = false;
            this.GroupBox_EnergyManager_Control.Text = "Energie Manager Control";
            // 
            // Button_EnergieManager_Receive
            // 
            this.Button_EnergieManager_Receive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_EnergieManager_Receive.Enabled = false;
            this.Button_EnergieManager_Receive.Location = new System.Drawing.Point(624, 15);
            this.Button_EnergieManager_Receive.Name = "Button_EnergieManager_Receive";
            this.Button_EnergieManager_Receive.Size = new System.Drawing.Size(150, 30);
            this.Button_EnergieManager_Receive.TabIndex = 20;
            this.Button_EnergieManager_Receive.Text = "Receive";
            this.Button_EnergieManager_Receive.UseVisualStyleBackColor = false;
            this.Button_EnergieManager_Receive.Click += new System.EventHandler(this.SEMButtonReceive_Click);
            // 
            // Button_EnergieManager_Send
            // 
            this.Button_EnergieManager_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_EnergieManager_Send.Enabled = false;
            this.Button_EnergieManager_Send.Location = new System.Drawing.Point(469, 15);
            this.Button_EnergieManager_Send.Name = "Button_EnergieManager_Send";
            this.Button_EnergieManager_Send.Size = new System.Drawing.Size(150, 30);
            this.Button_EnergieManager_Send.TabIndex = 21;
            this.Button_EnergieManager_Send.Text = "Send";
            this.Button_EnergieManager_Send.UseVisualStyleBackColor = false;
            this.Button_EnergieManager_Send.Click += new System.EventHandler(this.SEMButtonSend_Click);
            // 
            // StatusStrip_Footer
            // 
            this.StatusStrip_Footer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel_ComPort,
            this.ToolStripStatusLabel_Description,
            this.ToolStripProgressBar_Busy});
            this.StatusStrip_Footer.Location = new System.Drawing.Point(0, 542);
            this.StatusStrip_Footer.Name = "StatusStrip_Footer";
            this.StatusStrip_Footer.Size = new System.Drawing.Size(1099, 22);
            this.StatusStrip_Footer.TabIndex = 10;
            this.StatusStrip_Footer.Text = "jalvalioStatusStrip1";
            // 
            // ToolStripStatusLabel_ComPort
            // 
            this.ToolStripStatusLabel_ComPort.Name = "ToolStripStatusLabel_ComPort";
            this.ToolStripStatusLabel_ComPort.Size = new System.Drawing.Size(96, 17);
            this.ToolStripStatusLabel_ComPort.Text = "no Port selected";
            // 
            // ToolStripStatusLabel_Description
            // 
            this.ToolStripStatusLabel_Description.Name = "ToolStripStatusLabel_Description";
            this.ToolStripStatusLabel_Description.Size = new System.Drawing.Size(988, 17);
            this.ToolStripStatusLabel_Description.Spring = true;
            this.ToolStripStatusLabel_Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripProgressBar_Busy
            // 
            this.ToolStripProgressBar_Busy.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripProgressBar_Busy.Enabled = false;
            this.ToolStripProgressBar_Busy.Name = "ToolStripProgressBar_Busy";
            this.ToolStripProgressBar_Busy.Size = new System.Drawing.Size(350, 17);
            this.ToolStripProgressBar_Busy.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ToolStripProgressBar_Busy.Visible = false;
            // 
            // PanelLogoArea
            // 
            this.PanelLogoArea.Controls.Add(this.PictureBox_Logo);
            this.PanelLogoArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelLogoArea.Location = new System.Drawing.Point(0, 24);
            this.PanelLogoArea.Name = "PanelLogoArea";
            this.PanelLogoArea.Size = new System.Drawing.Size(1099, 79);
            this.PanelLogoArea.TabIndex = 11;
            // 
            // PictureBox_Logo
            // 
            this.PictureBox_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBox_Logo.Location = new System.Drawing.Point(910, 8);
            this.PictureBox_Logo.Name = "PictureBox_Logo";
            this.PictureBox_Logo.Size = new System.Drawing.Size(182, 62);
            this.PictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox_Logo.TabIndex = 0;
            this.PictureBox_Logo.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1099, 564);
            this.Controls.Add(this.PanelLogoArea);
            this.Controls.Add(this.StatusStrip_Footer);
            this.Controls.Add(this.TabControl_MainForm);
            this.Controls.Add(this.MenuStrip_Main);
            this.MainMenuStrip = this.MenuStrip_Main;
            this.Name = "MainForm";
            this.Text = "JalvalioGrid User";
            this.TopMost = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MenuStrip_Main.ResumeLayout(false);
            this.MenuStrip_Main.PerformLayout();
            this.TabControl_MainForm.ResumeLayout(false);
            this.TabPage_Information.ResumeLayout(false);
            this.TabContent_Information.PanelContentProject.ResumeLayout(false);
            this.TabContent_Information.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_Information.ResumeLayout(false);
            this.GroupBox_Information_Control.ResumeLayout(false);
            this.TabPage_Yield.ResumeLayout(false);
            this.TabContent_Yield.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_Yield.ResumeLayout(false);
            this.GroupBox_Yield.ResumeLayout(false);
            this.GroupBox_Yield.PerformLayout();
            this.TabControl_YieldViewMode.ResumeLayout(false);
            this.TabPage_YieldGraphicView.ResumeLayout(false);
            this.TabPage_YieldTabularView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Yield)).EndInit();
            this.TabPage_Bootloader.ResumeLayout(false);
            this.TabContent_Bootloader.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_Bootloader.ResumeLayout(false);
            this.GroupBox_SoftwareComponents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_BootloaderPackages)).EndInit();
            this.GroupBox_Bootloader.ResumeLayout(false);
            this.TabPage_MeasurementValues.ResumeLayout(false);
            this.TabContent_MeasurementValues.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_MeasurementValues.ResumeLayout(false);
            this.GroupBox_MeasurementValues.ResumeLayout(false);
            this.TabPage_CountryCode.ResumeLayout(false);
            this.TabContent_CountryCode.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_CountryCode.ResumeLayout(false);
            this.GroupBox_CountryCodeControl.ResumeLayout(false);
            this.GroupBox_CountryCodeControl.PerformLayout();
            this.GroupBox_CountryCodeDeviceSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CountryCodeSettings)).EndInit();
            this.GroupBox_CountryCodeList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_CountryCode)).EndInit();
            this.TabPage_ErrorLog.ResumeLayout(false);
            this.TabContent_ErrorLog.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_ErrorLog.ResumeLayout(false);
            this.GroupBox_ErrorLogTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Errors)).EndInit();
            this.GroupBox_ErrorLogControl.ResumeLayout(false);
            this.TabPage_SEM.ResumeLayout(false);
            this.TabContent_SEM.PanelContents.ResumeLayout(false);
            this.TableLayoutPanel_SEM.ResumeLayout(false);
            this.GroupBox_SEM_Mode.ResumeLayout(false);
            this.GroupBox_EnergyManager_Control.ResumeLayout(false);
            this.StatusStrip_Footer.ResumeLayout(false);
            this.StatusStrip_Footer.PerformLayout();
            this.PanelLogoArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
