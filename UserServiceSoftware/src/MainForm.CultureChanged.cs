/*
 * Relabels the main window in the language held by a LanguageManager and refreshes the shared
 * texts that other code reads for dialogs and messages. The method first sets tab captions,
 * headlines, buttons, group boxes, grid column headers, the yield notation list and the menu. It
 * then fills the static fields of LanguageText and finally passes the same manager on to
 * DialogSetup. A single outer handler catches any failure and shows it, so one bad lookup skips
 * every later step. The culture descriptor is stored in the user settings whether or not the
 * relabelling finished.
 */
#region Using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using UserServiceSoftware.Language;
using BusinessLogic;
using System.Collections.Generic;
using Jalvalio.ControlLibrary;

#endregion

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
        /// <summary>
        /// Takes its texts from lm.GetString one key at a time and writes each into a control or a
        /// LanguageText field. lm must not be null: the settings assignment at the end sits outside
        /// the try block, so a null manager would throw there with no handler. The SEM and country
        /// code parts are touched only when SoftwareConfiguration marks them visible.
        /// </summary>
        private void OnCultureChanged( LanguageManager lm )
        {
            // All assignments share this one handler, so the first exception ends the relabelling
            // at that point. Controls and LanguageText fields after it keep their previous
            // language, and DialogSetup is not called. Execution then continues with storing the
            // culture below.
            try
            {
                // languages in GUI
                TabControl_MainForm.TabPages["TabPage_MeasurementValues"].Text = lm.GetString( "Tab_MeasurementValues" );
                // Tab pages are looked up by key in the TabPages collection, and that lookup
                // returns null when no page has the given name. Renaming a page in the designer
                // without changing it here makes the dereference throw, which aborts everything
                // that follows through the outer handler.
                TabControl_MainForm.TabPages["TabPage_Information"].Text = lm.GetString( "Tab_Information_Caption" );
                TabControl_MainForm.TabPages["TabPage_Yield"].Text = lm.GetString( "Tab_Yield_Caption" );
                TabControl_MainForm.TabPages["TabPage_Bootloader"].Text = lm.GetString( "Tab_Bootloader_Caption" );
                TabControl_MainForm.TabPages["TabPage_ErrorLog"].Text = lm.GetString( "Tab_ErrorLog_Caption" );
                // The SEM and country code page captions are only looked up when the configuration
                // flag says the page is shown. If such a page is not in the collection, an
                // unguarded key lookup would give null and abort the remaining steps.
                if ( SoftwareConfiguration.SemTabVisible )
                {
                    TabControl_MainForm.TabPages["TabPage_Sem"].Text = lm.GetString( "Tab_Sem_Caption" );
                }
                if ( SoftwareConfiguration.CountryCodeTabVisible )
                {
                    TabControl_MainForm.TabPages["TabPage_CountryCode"].Text = lm.GetString( "Tab_CountryCode_Caption" );
                }

                // The headline controls are referenced directly as fields rather than through the
                // page collection, so they are set without the visibility checks. This includes
                // the country code and SEM headlines.
                TabContent_Information.CaptionText = lm.GetString( "Tab_Information_Headline" );
                TabContent_Yield.CaptionText = lm.GetString( "Tab_Yield_Headline" );
                TabContent_Bootloader.CaptionText = lm.GetString( "Tab_Bootloader_Headline" );
                TabContent_MeasurementValues.CaptionText = lm.GetString( "Tab_MeasurementValues_Headline" );
                TabContent_CountryCode.CaptionText = lm.GetString( "Tab_CountryCode_Headline" );
                TabContent_ErrorLog.CaptionText = lm.GetString( "Tab_ErrorLog_Headline" );
                TabContent_SEM.CaptionText = lm.GetString( "Tab_Sem_Headline" );

                // The generic keys "Receive" and "Delete" are shared with buttons on other tabs,
                // so changing one translation changes all of them together.
                Button_ErrorLog_Read.Text = lm.GetString( "Receive" );
                Button_ErrorLog_DeleteInDB.Text = lm.GetString( "Delete" );
                Button_ErrorLog_DeleteCompletly.Text = lm.GetString( "Delete_DB_and_Device" );

                GroupBox_ErrorLogControl.Text = lm.GetString( "Tab_ErrorLog_GroupBox_Control" );
                GroupBox_ErrorLogTable.Text = lm.GetString( "Tab_ErrorLog_GroupBox_ErrorList" );
				
				// The error log headers get their own handler, so a missing column here shows a
				// message and the method then carries on at the LanguageText assignments below.
				// Columns are found by name, and the collection's name indexer gives null for an
				// unknown name. The first missing column therefore also skips the headers listed
				// after it.
				try
				{
				   // Column names are in .Designer.cs
				   
				   DataGridView_Errors.Columns["Column_Device"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_Device" );
				   DataGridView_Errors.Columns["Column_Text"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_Text" );
				   DataGridView_Errors.Columns["Column_Start"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_Start" );
				   DataGridView_Errors.Columns["Column_End"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_End" );
				   DataGridView_Errors.Columns["Column_Type"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_Type" );
				   DataGridView_Errors.Columns["Column_State"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_State" );
				   DataGridView_Errors.Columns["Column_Count"].HeaderText = lm.GetString( "Tab_ErrorLog_Table_Column_Count" );
				}
               catch (Exception exc)
               {
                  // Only the exception text is shown, with no caption or icon. The outer
                  // relabelling then continues rather than stopping here.
                  JalvalioMessageBox.ShowDialog(exc.Message);
               }

                // These two texts are kept in static LanguageText fields instead of being written
                // to a control. Code that builds the error table buttons or the progress caption
                // later will therefore pick up the new language.
                LanguageText.ERRORLOG_TABLEBUTTON_SHOW = lm.GetString( "Tab_ErrorLog_TableButton_Show" );
                LanguageText.ERRORLOG_PROGRESS_CAPTION = lm.GetString( "Tab_ErrorLog_ProgressCaption" );

                // The bootloader group box and open button are set without any visibility check,
                // like the other always-present tabs.
                GroupBox_SoftwareComponents.Text = lm.GetString( "Tab_Bootloadung_CaptionTable" );
                Button_Bootloader_OpenFile.Text = lm.GetString( "Open" );

                // The country code group boxes and buttons are updated even when the country code
                // tab is hidden, because they are reached as fields and not through the page
                // collection.
                GroupBox_CountryCodeList.Text = lm.GetString( "Tab_CountryCode_Groupbox_List" );
                GroupBox_CountryCodeControl.Text = lm.GetString( "Tab_CountryCode_Groupbox_Control" );
                GroupBox_CountryCodeDeviceSettings.Text = lm.GetString( "Tab_CountryCode_Groupbox_DeviceSettings" );
                Button_CountryCode_Write.Text = lm.GetString( "Transmit" );
                Button_CountryCode_Delete.Text = lm.GetString( "Delete" );
                Button_CountryCode_Read.Text = lm.GetString( "Receive" );
                
				// Column names are in .Designer.cs
				
				DataGridView_CountryCode.Columns["Column_Code"].HeaderText = lm.GetString( "Tab_CountryCode_Table_CodeList_Code" );
                DataGridView_CountryCode.Columns["Column_Name2"].HeaderText = lm.GetString( "Tab_CountryCode_Table_CodeList_Name" );
                DataGridView_CountryCode.Columns["Column_Description"].HeaderText = lm.GetString( "Tab_CountryCode_Table_CodeList_Description" );

                // The settings grid uses its own column names. A column here can share a name with
                // one in another grid without conflict, since each lookup is made in its own
                // collection.
                DataGridView_CountryCodeSettings.Columns["Column_Address"].HeaderText = lm.GetString( "Tab_CountryCode_Table_SetupList_Address" );
                DataGridView_CountryCodeSettings.Columns["Column_Setting"].HeaderText = lm.GetString( "Tab_CountryCode_Table_SetupList_Setting" );

                // The selection is saved by position because clearing the items resets
                // SelectedIndex to -1. Example: with the third entry (index 2) chosen, the list is
                // rebuilt in the new language and index 2 is selected again. The restore assigns a
                // changed index, so any SelectedIndexChanged handler runs again.
                int selectedIndex = ComboBox_Yield_Notation.SelectedIndex;

                ComboBox_Yield_Notation.Items.Clear();

                // The order of these four entries must match the old list. The saved index is
                // reapplied by position, and a different order would silently select another view.
                string[] items = new string[]
				{
					lm.GetString("Tab_Yield_ComboBox_DayAsCurve"),
					lm.GetString("Tab_Yield_ComboBox_MonthAsDays"),
					lm.GetString("Tab_Yield_ComboBox_YearAsMonth"),
					lm.GetString("Tab_Yield_ComboBox_Years")
				};

                // If nothing was selected before, selectedIndex is -1 and the assignment below
                // keeps the box empty. A value of -1 is accepted by SelectedIndex.
                ComboBox_Yield_Notation.Items.AddRange( items );
                ComboBox_Yield_Notation.SelectedIndex = selectedIndex;

                GroupBox_Yield.Text = lm.GetString( "Tab_Yield_Groupbox_Caption" );
                CheckBox_Yield_EnableUserInterval.Text = lm.GetString( "Tab_Yield_Checkbox_TimeSpan" );
                Button_YieldReceiveFromDevices.Text = lm.GetString( "Receive" );
                Button_YieldSendToDevices.Text = lm.GetString( "Transmit" );

                // The graphic and tabular sub-pages are reached as fields, so no key lookup can
                // fail for them.
                TabPage_YieldGraphicView.Text = lm.GetString( "Tab_Yield_Sub_Tab_GraphicalView" );
                TabPage_YieldTabularView.Text = lm.GetString( "Tab_Yield_Sub_Tab_TabularView" );

                Button_MessurementRefresh.Text = lm.GetString( "Refresh" );

                // The SEM controls are only relabelled when the SEM tab is configured as visible.
                // When it is hidden they keep whatever text they had.
                if ( SoftwareConfiguration.SemTabVisible )
                {
                    GroupBox_EnergyManager_Content.Text = lm.GetString( "Tab_Sem_Groupbox_Caption" );
                    GroupBox_EnergyManager_Control.Text = lm.GetString( "Tab_Sem_Groupbox_Control" );
                    Button_EnergieManager_Send.Text = lm.GetString( "Transmit" );
                    Button_EnergieManager_Receive.Text = lm.GetString( "Receive" );
                    // Each radio button gets its own key. The relay control key is spelled
                    // "Tab_Sem_RadionButton_RelaisControl" and has to match the resource entry
                    // exactly.
                    RadioButton_EnergyManagerMode_EasyBox.Text = lm.GetString( "Tab_Sem_RadioButton_EasyBoxMode" );
                    RadioButton_EnergyManagerMode_ForewardRippleInformation.Text = lm.GetString( "Tab_Sem_RadioButton_RippleControl" );
                    RadioButton_EnergyManagerMode_PowerManagement.Text = lm.GetString( "Tab_Sem_RadioButton_PowerManagement" );
                    RadioButton_EnergyManagerMode_RelaisControl.Text = lm.GetString( "Tab_Sem_RadionButton_RelaisControl" );
                }

                // Menu
                ToolStripMenuItem_File.Text = lm.GetString( "Menu_File" );
                // Menu items are set one by one as fields. Adding a new menu entry needs its own
                // line here, or it stays in the previous language.
                ToolStripMenuItem_File_Export.Text = lm.GetString( "Menu_File_Export" );
                ToolStripMenuItem_File_Export_Database.Text = lm.GetString( "Menu_File_Export_Database" );
                ToolStripMenuItem_File_Import.Text = lm.GetString( "Menu_File_Import" );
                ToolStripMenuItem_File_Import_Database.Text = lm.GetString( "Menu_File_Import_Database" );
                // Unlike its neighbours, this item's key has no separating spaces in the call, but
                // it is resolved the same way through GetString.
                ToolStripMenuItem_File_Import_CountryCode_Update.Text = lm.GetString("Menu_File_Import_CountryCodeUpdate");
                ToolStripMenuItem_File_Export_YieldData.Text = lm.GetString( "Menu_File_Export_YieldData" );
                ToolStripMenuItem_File_Export_YieldData_DayCurves.Text = lm.GetString( "Menu_File_Export_YieldData_DayCurves" );
                ToolStripMenuItem_File_Export_YieldData_DayValues.Text = lm.GetString( "Menu_File_Export_YieldData_DayValues" );
                ToolStripMenuItem_File_Export_YieldData_MonthValues.Text = lm.GetString( "Menu_File_Export_YieldData_MonthValues" );
                ToolStripMenuItem_File_Export_YieldData_YearValues.Text = lm.GetString( "Menu_File_Export_YieldData_YearValues" );
                ToolStripMenuItem_File_Open.Text = lm.GetString( "Menu_File_Open" );
                ToolStripMenuItem_File_Print.Text = lm.GetString( "Menu_File_Print" );
                ToolStripMenuItem_File_Close.Text = lm.GetString( "Menu_File_Close" );

                ToolStripMenuItem_Edit.Text = lm.GetString( "Menu_Edit" );
                // The settings submenu items for language and COM port are relabelled here along
                // with the other edit menu entries.
                ToolStripMenuItem_Edit_Settings.Text = lm.GetString( "Menu_Edit_Settings" );
                ToolStripMenuItem_Edit_Settings_Language.Text = lm.GetString( "Menu_Edit_Settings_Language" );
                ToolStripMenuItem_Edit_Settings_COMPort.Text = lm.GetString( "Menu_Edit_Settings_COMPort" );
                ToolStripMenuItem_Edit_Colors.Text = lm.GetString( "Menu_Edit_Colors" );
                ToolStripMenuItem_Edit_Chart.Text = lm.GetString( "Menu_Edit_Chart" );
                ToolStripMenuItem_Edit_Chart_Screenshot.Text = lm.GetString( "Menu_Edit_Chart_Screenshot" );

                ToolStripMenuItem_Help.Text = lm.GetString( "Menu_Help" );
                ToolStripMenuItem_Help_About.Text = lm.GetString( "Menu_Help_About" );

                ToolStripMenuItem_Project.Text = lm.GetString( "Menu_Project" );
                ToolStripMenuItem_Project_New.Text = lm.GetString( "Menu_Project_New" );
                ToolStripMenuItem_Project_Edit.Text = lm.GetString( "Menu_Project_Edit" );
                ToolStripMenuItem_Project_Select.Text = lm.GetString( "Menu_Project_Select" );
                // The project delete entry reuses the generic "Delete" key rather than a menu key
                // of its own.
                ToolStripMenuItem_Project_Delete.Text = lm.GetString( "Delete" );
                ToolStripMenuItem_Project_ScanForDevices.Text = lm.GetString( "Menu_Project_ScanForDevices" );

                // The refresh button on the information tab reads the same key as the scan menu
                // item, so both always show identical text.
                Button_Information_Refresh.Text = lm.GetString( "Menu_Project_ScanForDevices" );

                // From here on, texts go into static LanguageText fields that other code reads
                // when it builds dialogs and messages. Values read before this method runs are not
                // updated automatically.
                LanguageText.COUNTRYCODE = lm.GetString( "CountryCode" );
                LanguageText.BUTTON_YES = lm.GetString( "Button_Yes" );
                LanguageText.BUTTON_NO = lm.GetString( "Button_No" );
                LanguageText.BUTTON_OK = lm.GetString( "Button_Ok" );
                // BUTTON_CANCEL and DIALOG_ABORT below both come from the "Cancel" key, so they
                // always hold the same translation.
                LanguageText.BUTTON_CANCEL = lm.GetString( "Cancel" );
                LanguageText.BUTTON_CREATE_NEW_PROJECT = lm.GetString( "Button_CreateNew" );
                LanguageText.BUTTON_CONNECT_NEVERTHELESS = lm.GetString( "Button_ConnectNevertheless" );

                // Dialog titles and messages for connecting, scanning, yield transfer, measurement
                // and the error log are refreshed together in this block.
                LanguageText.DIALOG_CONNECTPROJECT_CONNECTINGSTARTEDTITLE = lm.GetString("Dialog_ConnectProject_ConnectingStartedTitle");
                LanguageText.NO_DEVICES = lm.GetString( "Dialog_NoDevices" );
                LanguageText.NO_DEVICES_TITLE = lm.GetString( "Dialog_NoDevicesTitle" );
                LanguageText.DIALOG_SEARCH_FOR_DEVICES = lm.GetString( "Dialog_SearchForDevices" );
                LanguageText.DIALOG_DOWNLOAD_YIELD = lm.GetString( "Dialog_Download_Yield" );
                LanguageText.DIALOG_UPLOAD_YIELD = lm.GetString( "Dialog_Upload_Yield" );
                LanguageText.DIALOG_READY = lm.GetString( "Dialog_Ready" );
                LanguageText.DIALOG_ABORT = lm.GetString( "Cancel" );
                LanguageText.DIALOG_OK = lm.GetString( "Dialog_OK" );
                LanguageText.DIALOG_READ_MEASUREMENT_VALUES = lm.GetString( "Dialog_Measurement_Title" );
                LanguageText.DIALOG_SAVINGTODATABASE = lm.GetString( "Dialog_SavingToDatabase" );
                LanguageText.DIALOG_SYNCHDATETIME = lm.GetString( "Dialog_SynchDateTime" );
                LanguageText.DIALOG_ERRORLOG_DELETINGNOTPOSSIBLE = lm.GetString("Dialog_ErrorLog_DeletingNotPossible");

                // The inverter search texts use keys that are named differently from the field
                // names, so the key strings have to be checked against the resource file and not
                // against the field names.
                LanguageText.INVERTER_SEARCH_NOTFOUND = lm.GetString( "DeviceNotFound" );
                LanguageText.INVERTER_SEARCH_FOUND_AT = lm.GetString( "DeviceFoundOn" );
                LanguageText.INVERTER_SCAN_STARTED = lm.GetString( "DeviceScanStarted" );

                // The messages shown when no device is selected or a measurement is not possible
                // are refreshed here.
                LanguageText.DIALOG_MESSAGE_NODEVICESSELECTED = lm.GetString( "Dialog_Message_NoDeviceSelected" );
                LanguageText.DIALOG_MEASUREMENT_NOTPOSSIBLE = lm.GetString( "Dialog_Measurement_NotPossible" );
                LanguageText.DIALOG_YIELDDATA_PROCESSING_TITLE = lm.GetString( "Dialog_YieldData_Processing_Title" );
                LanguageText.DIALOG_YIELDDATA_PROCESSING_MESSAGE = lm.GetString( "Dialog_YieldData_Processing_Message" );

                LanguageText.DIALOG_ABORTING = lm.GetString( "Dialog_Aborting" );

                // The project connection texts cover the connected, not available, not reachable
                // and wrong selection cases, plus a shared title.
                LanguageText.DIALOG_CONNECTPROJECT_CONNECTED = lm.GetString( "Dialog_ConnectProject_Connected" );
                LanguageText.DIALOG_CONNECTPROJECT_NOT_AVAILABLE = lm.GetString( "Dialog_ConnectProject_NotAvailable" );
                LanguageText.DIALOG_CONNECTPROJECT_NOT_REACHABLE = lm.GetString( "Dialog_ConnectProject_NotReachable" );
                LanguageText.DIALOG_CONNECTPROJECT_WRONGSELECTED = lm.GetString( "Dialog_ConnectProject_WrongSelected" );
                LanguageText.DIALOG_CONNECTPROJECT_TITLE = lm.GetString( "Dialog_ConnectProject_Title" );

                // The field named DIALOG_YILED_TITLE is filled from "Dialog_Yield_Title". Code
                // that reads the title must use the field name exactly as written.
                LanguageText.DIALOG_YILED_TITLE = lm.GetString( "Dialog_Yield_Title" );
                LanguageText.DIALOG_YIELD_QUESTION = lm.GetString( "Dialog_Yield_Question_Overwrite" );
                LanguageText.DIALOG_YIELD_QUESTION_SET_TIME = lm.GetString( "Dialog_Yield_Question_SetTime" );

                // The energy manager and missing-device dialog texts are set whether or not the
                // SEM tab is visible.
                LanguageText.DIALOG_ENERGYMANAGER_USE_RECEIVED_DATA_TEXT = lm.GetString( "Dialog_EnergyManager_Use_Received_Data_Text" );
                LanguageText.DIALOG_ENERGYMANAGER_USE_RECEIVED_DATA_CAPTION = lm.GetString( "Dialog_EnergyManager_Use_Received_Data_Caption" );
                LanguageText.DIALOG_DEVICESFIND_DELETEMISSINGDEVICES_TITLE = lm.GetString( "Dialog_DevicesFind_DeleteMissingDevices_Title" );
                LanguageText.DIALOG_DEVICESFIND_DELETEMISSINGDEVICES_TEXT = lm.GetString( "Dialog_DevicesFind_DeleteMissingDevices_Text" );

                // The default project name is taken from the current language. Text built from it
                // after this call uses the new translation.
                LanguageText.MY_SOLAR_SYSTEM = lm.GetString( "DefaultSolarProjectName" );

                LanguageText.PROCESSING = lm.GetString( "Dialog_Processing" );
                LanguageText.SERIAL_NUMBER = lm.GetString( "SerialNumber" );

                // Error texts come in message and title pairs, and each pair is set together so a
                // shown error box has both parts in the same language.
                LanguageText.ERROR_DATABASE_MESSAGE = lm.GetString( "Error_Database_Message" );
                LanguageText.ERROR_DATABASE_TITLE = lm.GetString( "Error_Database_Title" );
                LanguageText.ERROR_COMMUNICATION_MESSAGE = lm.GetString( "Error_Communication_Message" );
                LanguageText.ERROR_COMMUNICATION_TITLE = lm.GetString( "Error_Communication_Title" );
                LanguageText.ERROR_BOOTLOADER_CONNECT_MESSAGE = lm.GetString( "Error_BootloaderConnect_Message" );
                LanguageText.ERROR_BOOTLOADER_CONNECT_TITLE = lm.GetString( "Error_BootloaderConnect_Title" );
                LanguageText.ERROR_IMPORT_MESSAGE = lm.GetString( "ImportError_Message" );
                LanguageText.ERROR_IMPORT_TITLE = lm.GetString( "ImportError_Title" );
                LanguageText.ERROR_NO_RESPONSE_MESSAGE = lm.GetString( "Error_Communication_NoResponse_Message" );
                LanguageText.ERROR_NO_RESPONSE_TITLE = lm.GetString( "Error_Communication_NoResponse_Title" );

                LanguageText.PROJECT_DELETE_QUESTION_MESSAGE = lm.GetString( "Project_Delete_Question_Message" );
                LanguageText.PROJECT_DELETE_QUESTION_TITLE = lm.GetString( "Project_Delete_Question_Title" );

                // The incompatible-package error for bootloading is kept with the other error
                // texts.
                LanguageText.ERROR_BOOTLOADER_PACKET_INCOMPATIBLE_MESSAGE = lm.GetString( "Error_Bootloading_Platform_Incompatible_Message" );
                LanguageText.ERROR_BOOTLOADER_PACKET_INCOMPATIBLE_TITLE = lm.GetString( "Error_Bootloading_Platform_Incompatible_Title" );

                LanguageText.ERROR_COUNTRYCODE_TITLE = lm.GetString( "Error_CountryCode_Title" );
                LanguageText.ERROR_COUNTRYCODE_DELETION_NOT_SUCCESSFULL_MESSAGE = lm.GetString( "Error_CountryCode_Deletion_Not_Successfull_Message" );

                // These fields carry the result messages for the country code write, read, delete
                // and factory reset operations, each with a success and a failure variant.
                LanguageText.COUNTRYCODE_PROCESSING = lm.GetString( "Dialog_CountryCode_Processing" );
                LanguageText.COUNTRYCODE_WRITESUCCESSFULL = lm.GetString( "Dialog_CountryCode_WriteSuccessfull" );
                LanguageText.COUNTRYCODE_WRITENOTSUCCESSFULL = lm.GetString( "Dialog_CountryCode_WriteNotSuccessfull" );
                LanguageText.COUNTRYCODE_READSUCCESSULL = lm.GetString( "Dialog_CountryCode_ReadSuccessull" );
                LanguageText.COUNTRYCODE_READNOTSUCCESSULL = lm.GetString( "Dialog_CountryCode_ReadNotSuccessull" );
                LanguageText.COUNTRYCODE_DELETESUCCESSULL = lm.GetString( "Dialog_CountryCode_DeleteSuccessull" );
                LanguageText.COUNTRYCODE_DELETENOTSUCCESSULL = lm.GetString( "Dialog_CountryCode_DeleteNotSuccessull" );
                LanguageText.COUNTRYCODE_FACTORYRESETSUCCESSULL = lm.GetString( "Dialog_CountryCode_FactoryResetSuccessull" );
                LanguageText.COUNTRYCODE_FACTORYRESETNOTSUCCESSULL = lm.GetString( "Dialog_CountryCode_FactoryResetNotSuccessull" );
                LanguageText.COUNTRYCODE_NOTSET = lm.GetString( "CountryCode_NotSet" );

                // The yield table header and placeholder texts are held here for code that fills
                // the yield table later.
                LanguageText.YIELD_TABLE_HEADER_TIMESTAMP = lm.GetString( "Tab_Yield_Table_Header_TimeStamp" );
                LanguageText.YIELD_TABLE_HEADER_SUMVALUES = lm.GetString( "Tab_Yield_Table_Header_SumValues" );
                LanguageText.NO_VALUE_AVAIABLE = lm.GetString( "Tab_Yield_NoValueAvaiable" );
                LanguageText.COLOR = lm.GetString( "Color" );

                // The power manager labels for the SEM page are stored as text only; they are
                // applied where that page's controls are built.
                LanguageText.TAB_SEM_POWERMANAGER_CHECKBOX_ACTIVATERELAIS = lm.GetString( "Tab_Sem_PowerManager_Checkbox_ActivateRelais" );
                LanguageText.TAB_SEM_POWERMANAGER_GROUPBOX_SWITCHOFFPARAMETERS = lm.GetString( "Tab_Sem_PowerManager_GroupBox_SwitchOffParameters" );
                LanguageText.TAB_SEM_POWERMANAGER_GROUPBOX_SWITCHONPARAMETERS = lm.GetString( "Tab_Sem_PowerManager_GroupBox_SwitchOnParameters" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_POWERLIMIT = lm.GetString( "Tab_Sem_PowerManager_Label_PowerLimit" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_PULSESPERKWH = lm.GetString( "Tab_Sem_PowerManager_Label_PulsesPerkWh" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_SWITCH_DELAY = lm.GetString( "Tab_Sem_PowerManager_Label_SwitchDelay" );
                // SWITCH_LATENCY is filled from the "Tab_Sem_PowerManager_Label_SwitchHold" key;
                // the field and the key are named differently.
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_SWITCH_LATENCY = lm.GetString( "Tab_Sem_PowerManager_Label_SwitchHold" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_SWITCH_THRESHOLD = lm.GetString( "Tab_Sem_PowerManager_Label_SwitchThreshold" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE = lm.GetString( "Tab_Sem_PowerManager_Label_MeasurementMode" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE_FEEDIN = lm.GetString( "Tab_Sem_PowerManager_Label_MeasurementMode_FeedIn" );
                LanguageText.TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE_OWNCONSUMPTION = lm.GetString( "Tab_Sem_PowerManager_Label_MeasurementMode_OwnConsumption" );
                LanguageText.TAB_SEM_POWERMANAGER_GROUPBOX_POWER_MEASUREMENT = lm.GetString( "Tab_Sem_PowerManager_PowerMeasurement" );
                LanguageText.TAB_SEM_POWERMANAGER_ENERGYMANAGER = lm.GetString( "Tab_Sem_PowerManager_EnergyManager" );

                // The bootloading result texts are refreshed here. The success field and key are
                // both spelled "BOOTLAODING"/"Bootlaoding" and must be used as written.
                LanguageText.MESSAGE_BOOTLOADING_TITLE = lm.GetString( "Message_Bootloading_Title" );
                LanguageText.MESSAGE_BOOTLOADING_FAILED = lm.GetString( "Message_Bootloading_Failed" );
                LanguageText.MESSAGE_BOOTLAODING_SUCCESSFUL = lm.GetString( "Message_Bootlaoding_Successful" );

                // The energy manager tree node labels come from keys with a
                // "TreeView_EnergyManager" prefix.
                LanguageText.TREEVIEW_ENERGYMANAGER_PRODUCED = lm.GetString("TreeView_EnergyManager_Produced");
                LanguageText.TREEVIEW_ENERGYMANAGER_CONSUMED = lm.GetString("TreeView_EnergyManager_Consumed");
                LanguageText.TREEVIEW_ENERGYMANAGER_RELAIS = lm.GetString("TreeView_EnergyManager_Relais");
                LanguageText.TREEVIEW_ENERGYMANAGER_DERATING = lm.GetString("TreeView_EnergyManager_Derating");

                // The measurement value labels for grid, panel, temperature, yield, date and time
                // are refreshed in one block.
                LanguageText.MEASUREMENTVALUES = lm.GetString( "MeasurementValues" );
                LanguageText.MEASUREMENTVALUE_GRIDVOLTAGE = lm.GetString( "MeasurementValue_GridVoltage" );
                LanguageText.MEASUREMENTVALUE_GRIDCURRENT = lm.GetString( "MeasurementValue_GridCurrent" );
                LanguageText.MEASUREMENTVALUE_GRIDPOWER = lm.GetString( "MeasurementValue_GridPower" );
                LanguageText.MEASUREMENTVALUE_GRIDFREQUENCY = lm.GetString( "MeasurementValue_GridFrequency" );
                LanguageText.MEASUREMENTVALUE_PANELVOLTAGE = lm.GetString( "MeasurementValue_PanelVoltage" );
                LanguageText.MEASUREMENTVALUE_PANELCURRENT = lm.GetString( "MeasurementValue_PanelCurrent" );
                LanguageText.MEASUREMENTVALUE_PANELPOWER = lm.GetString( "MeasurementValue_PanelPower" );
                LanguageText.MEASUREMENTVALUE_TEMPERATURE = lm.GetString( "MeasurementValue_Temperature" );
                LanguageText.MEASUREMENTVALUE_DAILY_YIELD = lm.GetString( "MeasurementValue_DailyYield" );
                LanguageText.MEASUREMENTVALUE_TOTAL_YIELD = lm.GetString( "MeasurementValue_TotalYield" );
                LanguageText.MEASUREMENTVALUE_DATE = lm.GetString( "MeasurementValue_Date" );
                LanguageText.MEASUREMENTVALUE_TIME = lm.GetString( "MeasurementValue_Time" );

                // DialogSetup runs last and receives the same manager, so it uses the language
                // just applied. It is skipped whenever an earlier step threw.
                DialogSetup( lm );
            }
            catch ( Exception e )
            {
                // The caption and the warning icon are fixed here and not translated. The message
                // is whatever the exception carried.
                JalvalioMessageBox.ShowDialog( e.Message, "CultureManager-Processing failed", MessageBoxIcon.Warning );
            }

            // Store the valid culture descriptor
            Properties.Settings.Default.UserCulture = lm.CultureDescriptor;
        }
    }
}
