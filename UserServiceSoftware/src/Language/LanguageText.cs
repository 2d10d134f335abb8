/*
 * Holds every translatable text as a writable static string that starts with its English wording
 * and is overwritten when the culture changes. Because the fields are plain strings, a text
 * already copied into a control keeps the old language until code reads the field again after the
 * change. Each trailing comment names the resource key the field is loaded from. Field names and
 * keys often differ, so a translation is found by its key, not by the field name.
 */
namespace UserServiceSoftware.Language
{
    /// <summary>
    /// Texts of the current language that are built into tables, dialogs and progress windows.
    /// MainForm.OnCultureChanged reads them from the language resources (base name
    /// "UserServiceSoftware.Language"); until then they hold the English texts.
    /// </summary>
    public static class LanguageText
    {
        /// <summary>
        /// The English value here is only a starting value. After the culture change the field
        /// holds whatever the resources give for its key in the chosen language.
        /// </summary>
        public static string ERRORLOG_TABLEBUTTON_SHOW = "Show"; // Tab_ErrorLog_TableButton_Show
        public static string ERRORLOG_PROGRESS_CAPTION = "Error log"; // Tab_ErrorLog_ProgressCaption
        public static string COUNTRYCODE = "Country code"; // CountryCode
        /// <summary>
        /// JalvalioMessageBox's shorter overloads pass their own literal "Yes", "No" and "OK"
        /// rather than these fields, so translated button texts reach that box only through the
        /// overload that takes both button texts.
        /// </summary>
        public static string BUTTON_YES = "Yes"; // Button_Yes
        public static string BUTTON_NO = "No"; // Button_No
        public static string BUTTON_OK = "OK"; // Button_Ok
        /// <summary>
        /// BUTTON_CANCEL and DIALOG_ABORT further down both read the key Cancel, so after a culture
        /// change they always hold the same text.
        /// </summary>
        public static string BUTTON_CANCEL = "Cancel"; // Cancel
        public static string BUTTON_CREATE_NEW_PROJECT = "Create new project"; // Button_CreateNew
        public static string BUTTON_CONNECT_NEVERTHELESS = "Connect anyway"; // Button_ConnectNevertheless
        /// <summary>
        /// This is the title for connecting a project. The connection outcome texts follow further
        /// down under the same Dialog_ConnectProject key prefix.
        /// </summary>
        public static string DIALOG_CONNECTPROJECT_CONNECTINGSTARTEDTITLE = "Connecting"; // Dialog_ConnectProject_ConnectingStartedTitle
        /// <summary>
        /// A message and title pair: NO_DEVICES is the body and NO_DEVICES_TITLE is the caption.
        /// </summary>
        public static string NO_DEVICES = "The project has no devices. Please scan for devices first."; // Dialog_NoDevices
        public static string NO_DEVICES_TITLE = "No devices"; // Dialog_NoDevicesTitle
        public static string DIALOG_SEARCH_FOR_DEVICES = "Search for devices"; // Dialog_SearchForDevices
        public static string DIALOG_DOWNLOAD_YIELD = "Receiving yield data"; // Dialog_Download_Yield
        public static string DIALOG_UPLOAD_YIELD = "Sending yield data"; // Dialog_Upload_Yield
        public static string DIALOG_READY = "Ready"; // Dialog_Ready
        public static string DIALOG_ABORT = "Cancel"; // Cancel
        public static string DIALOG_OK = "OK"; // Dialog_OK
        public static string DIALOG_READ_MEASUREMENT_VALUES = "Reading measurement values"; // Dialog_Measurement_Title
        public static string DIALOG_SAVINGTODATABASE = "Saving to database ..."; // Dialog_SavingToDatabase
        public static string DIALOG_SYNCHDATETIME = "Setting date and time ..."; // Dialog_SynchDateTime
        /// <summary>
        /// Used for a device whose error log cannot be deleted; it is separate from the general
        /// ERROR_ pairs further down.
        /// </summary>
        public static string DIALOG_ERRORLOG_DELETINGNOTPOSSIBLE = "Deleting the error log is not possible for this device."; // Dialog_ErrorLog_DeletingNotPossible
        /// <summary>
        /// These are the search results and the scan start text. The field names say INVERTER while
        /// the texts say device.
        /// </summary>
        public static string INVERTER_SEARCH_NOTFOUND = "No device found."; // DeviceNotFound
        /// <summary>
        /// Ends in a colon, so it reads as a lead-in to text placed after it rather than as a full
        /// sentence.
        /// </summary>
        public static string INVERTER_SEARCH_FOUND_AT = "Device found:"; // DeviceFoundOn
        public static string INVERTER_SCAN_STARTED = "Searching for devices ..."; // DeviceScanStarted
        public static string DIALOG_MESSAGE_NODEVICESSELECTED = "No device selected."; // Dialog_Message_NoDeviceSelected
        public static string DIALOG_MEASUREMENT_NOTPOSSIBLE = "Measurement is not possible."; // Dialog_Measurement_NotPossible
        public static string DIALOG_YIELDDATA_PROCESSING_TITLE = "Yield data"; // Dialog_YieldData_Processing_Title
        public static string DIALOG_YIELDDATA_PROCESSING_MESSAGE = "Processing yield data ..."; // Dialog_YieldData_Processing_Message
        /// <summary>
        /// Texts ending in " ..." describe an action in progress, unlike finished-state texts such
        /// as DIALOG_READY.
        /// </summary>
        public static string DIALOG_ABORTING = "Aborting ..."; // Dialog_Aborting
        /// <summary>
        /// These are the outcomes of connecting a project: connected, port not available, devices
        /// not reachable, and devices belonging to another project, followed by the title.
        /// </summary>
        public static string DIALOG_CONNECTPROJECT_CONNECTED = "Connected."; // Dialog_ConnectProject_Connected
        public static string DIALOG_CONNECTPROJECT_NOT_AVAILABLE = "The communication port is not available."; // Dialog_ConnectProject_NotAvailable
        public static string DIALOG_CONNECTPROJECT_NOT_REACHABLE = "The devices of the project cannot be reached."; // Dialog_ConnectProject_NotReachable
        public static string DIALOG_CONNECTPROJECT_WRONGSELECTED = "The connected devices do not belong to the selected project."; // Dialog_ConnectProject_WrongSelected
        public static string DIALOG_CONNECTPROJECT_TITLE = "Connect project"; // Dialog_ConnectProject_Title
        /// <summary>
        /// DIALOG_YILED_TITLE keeps the field spelling shown. It is the yield title, and the two
        /// yield questions follow it.
        /// </summary>
        public static string DIALOG_YILED_TITLE = "Yield"; // Dialog_Yield_Title
        public static string DIALOG_YIELD_QUESTION = "The yield data in the devices will be overwritten. Continue?"; // Dialog_Yield_Question_Overwrite
        /// <summary>
        /// This is the only text with a '#' marker, so a translation under
        /// Dialog_Yield_Question_SetTime needs the same marker to keep the text in that form.
        /// </summary>
        public static string DIALOG_YIELD_QUESTION_SET_TIME = "The clock of device # differs from the PC clock. Set the device clock?"; // Dialog_Yield_Question_SetTime
        /// <summary>
        /// Here the text comes before its caption, while the missing-devices pair below lists the
        /// title first. Pair the fields by name, not by order.
        /// </summary>
        public static string DIALOG_ENERGYMANAGER_USE_RECEIVED_DATA_TEXT = "Use the settings read from the energy manager?"; // Dialog_EnergyManager_Use_Received_Data_Text
        public static string DIALOG_ENERGYMANAGER_USE_RECEIVED_DATA_CAPTION = "Energy manager"; // Dialog_EnergyManager_Use_Received_Data_Caption
        public static string DIALOG_DEVICESFIND_DELETEMISSINGDEVICES_TITLE = "Missing devices"; // Dialog_DevicesFind_DeleteMissingDevices_Title
        public static string DIALOG_DEVICESFIND_DELETEMISSINGDEVICES_TEXT = "Some devices of the project were not found. Remove them from the project?"; // Dialog_DevicesFind_DeleteMissingDevices_Text
        /// <summary>
        /// Unlike its neighbours, this is not a dialog text but the default solar project name, as
        /// its key DefaultSolarProjectName shows.
        /// </summary>
        public static string MY_SOLAR_SYSTEM = "My solar system"; // DefaultSolarProjectName
        public static string PROCESSING = "Processing"; // Dialog_Processing
        public static string SERIAL_NUMBER = "Serial number"; // SerialNumber
        /// <summary>
        /// From here on, each _MESSAGE field pairs with the _TITLE field after it, giving the body
        /// and the caption of one error box.
        /// </summary>
        public static string ERROR_DATABASE_MESSAGE = "A database error occurred."; // Error_Database_Message
        public static string ERROR_DATABASE_TITLE = "Database error"; // Error_Database_Title
        public static string ERROR_COMMUNICATION_MESSAGE = "Communication with the device failed."; // Error_Communication_Message
        public static string ERROR_COMMUNICATION_TITLE = "Communication error"; // Error_Communication_Title
        public static string ERROR_BOOTLOADER_CONNECT_MESSAGE = "No connection to the bootloader of the device."; // Error_BootloaderConnect_Message
        public static string ERROR_BOOTLOADER_CONNECT_TITLE = "Bootloader error"; // Error_BootloaderConnect_Title
        public static string ERROR_IMPORT_MESSAGE = "The file could not be imported."; // ImportError_Message
        public static string ERROR_IMPORT_TITLE = "Import error"; // ImportError_Title
        public static string ERROR_NO_RESPONSE_MESSAGE = "The device does not respond."; // Error_Communication_NoResponse_Message
        public static string ERROR_NO_RESPONSE_TITLE = "No response"; // Error_Communication_NoResponse_Title
        /// <summary>
        /// The project delete pair asks a question, unlike the error pairs around it.
        /// </summary>
        public static string PROJECT_DELETE_QUESTION_MESSAGE = "Delete the current project and all its data?"; // Project_Delete_Question_Message
        public static string PROJECT_DELETE_QUESTION_TITLE = "Delete project"; // Project_Delete_Question_Title
        public static string ERROR_BOOTLOADER_PACKET_INCOMPATIBLE_MESSAGE = "The update package does not fit this device."; // Error_Bootloading_Platform_Incompatible_Message
        public static string ERROR_BOOTLOADER_PACKET_INCOMPATIBLE_TITLE = "Incompatible package"; // Error_Bootloading_Platform_Incompatible_Title
        /// <summary>
        /// One title covers the country code errors. The message below it ends in a question about
        /// a factory reset, so it asks rather than informs.
        /// </summary>
        public static string ERROR_COUNTRYCODE_TITLE = "Country code error"; // Error_CountryCode_Title
        public static string ERROR_COUNTRYCODE_DELETION_NOT_SUCCESSFULL_MESSAGE = "The country code could not be deleted in all devices. Reset the devices to factory settings?"; // Error_CountryCode_Deletion_Not_Successfull_Message
        /// <summary>
        /// One success text and one failure text follow for each of read, write, delete and factory
        /// reset. The field names and keys keep the spellings shown, such as READSUCCESSULL.
        /// </summary>
        public static string COUNTRYCODE_PROCESSING = "Processing country code ..."; // Dialog_CountryCode_Processing
        public static string COUNTRYCODE_WRITESUCCESSFULL = "The country code was written."; // Dialog_CountryCode_WriteSuccessfull
        public static string COUNTRYCODE_WRITENOTSUCCESSFULL = "The country code could not be written."; // Dialog_CountryCode_WriteNotSuccessfull
        public static string COUNTRYCODE_READSUCCESSULL = "The country code was read."; // Dialog_CountryCode_ReadSuccessull
        public static string COUNTRYCODE_READNOTSUCCESSULL = "The country code could not be read."; // Dialog_CountryCode_ReadNotSuccessull
        public static string COUNTRYCODE_DELETESUCCESSULL = "The country code was deleted."; // Dialog_CountryCode_DeleteSuccessull
        public static string COUNTRYCODE_DELETENOTSUCCESSULL = "The country code could not be deleted."; // Dialog_CountryCode_DeleteNotSuccessull
        public static string COUNTRYCODE_FACTORYRESETSUCCESSULL = "The factory reset was successful."; // Dialog_CountryCode_FactoryResetSuccessull
        public static string COUNTRYCODE_FACTORYRESETNOTSUCCESSULL = "The factory reset failed."; // Dialog_CountryCode_FactoryResetNotSuccessull
        /// <summary>
        /// Written in lower case, so it reads as a value placed inside other text rather than as a
        /// sentence.
        /// </summary>
        public static string COUNTRYCODE_NOTSET = "not set"; // CountryCode_NotSet
        /// <summary>
        /// TIMESTAMP here and MEASUREMENTVALUE_TIME below both read "Time" in English, but they use
        /// different keys, so a translation can word them differently.
        /// </summary>
        public static string YIELD_TABLE_HEADER_TIMESTAMP = "Time"; // Tab_Yield_Table_Header_TimeStamp
        public static string YIELD_TABLE_HEADER_SUMVALUES = "Sum"; // Tab_Yield_Table_Header_SumValues
        /// <summary>
        /// A short marker for a value that is not available. The field and the key keep the
        /// spelling shown.
        /// </summary>
        public static string NO_VALUE_AVAIABLE = "n/a"; // Tab_Yield_NoValueAvaiable
        public static string COLOR = "Color"; // Color
        /// <summary>
        /// Power manager tab texts: a relay check box, the switch-on and switch-off parameter
        /// groups, and the labels inside them.
        /// </summary>
        public static string TAB_SEM_POWERMANAGER_CHECKBOX_ACTIVATERELAIS = "Activate relay"; // Tab_Sem_PowerManager_Checkbox_ActivateRelais
        public static string TAB_SEM_POWERMANAGER_GROUPBOX_SWITCHOFFPARAMETERS = "Switch-off parameters"; // Tab_Sem_PowerManager_GroupBox_SwitchOffParameters
        public static string TAB_SEM_POWERMANAGER_GROUPBOX_SWITCHONPARAMETERS = "Switch-on parameters"; // Tab_Sem_PowerManager_GroupBox_SwitchOnParameters
        public static string TAB_SEM_POWERMANAGER_LABEL_POWERLIMIT = "Power limit"; // Tab_Sem_PowerManager_Label_PowerLimit
        public static string TAB_SEM_POWERMANAGER_LABEL_PULSESPERKWH = "Pulses per kWh"; // Tab_Sem_PowerManager_Label_PulsesPerkWh
        public static string TAB_SEM_POWERMANAGER_LABEL_SWITCH_DELAY = "Switch delay"; // Tab_Sem_PowerManager_Label_SwitchDelay
        /// <summary>
        /// The field says LATENCY while its key says SwitchHold and the text says Hold time, so
        /// translate it by the key.
        /// </summary>
        public static string TAB_SEM_POWERMANAGER_LABEL_SWITCH_LATENCY = "Hold time"; // Tab_Sem_PowerManager_Label_SwitchHold
        public static string TAB_SEM_POWERMANAGER_LABEL_SWITCH_THRESHOLD = "Switch threshold"; // Tab_Sem_PowerManager_Label_SwitchThreshold
        /// <summary>
        /// The measurement mode label, followed by its two options, feed-in and own consumption.
        /// </summary>
        public static string TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE = "Measurement mode"; // Tab_Sem_PowerManager_Label_MeasurementMode
        public static string TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE_FEEDIN = "Feed-in"; // Tab_Sem_PowerManager_Label_MeasurementMode_FeedIn
        public static string TAB_SEM_POWERMANAGER_LABEL_MEASUREMENTMODE_OWNCONSUMPTION = "Own consumption"; // Tab_Sem_PowerManager_Label_MeasurementMode_OwnConsumption
        public static string TAB_SEM_POWERMANAGER_GROUPBOX_POWER_MEASUREMENT = "Power measurement"; // Tab_Sem_PowerManager_PowerMeasurement
        public static string TAB_SEM_POWERMANAGER_ENERGYMANAGER = "Energy manager"; // Tab_Sem_PowerManager_EnergyManager
        /// <summary>
        /// Title, failure and success texts for a firmware update. The key
        /// Message_Bootlaoding_Successful keeps the spelling shown.
        /// </summary>
        public static string MESSAGE_BOOTLOADING_TITLE = "Firmware update"; // Message_Bootloading_Title
        public static string MESSAGE_BOOTLOADING_FAILED = "The update failed."; // Message_Bootloading_Failed
        public static string MESSAGE_BOOTLAODING_SUCCESSFUL = "The update was successful."; // Message_Bootlaoding_Successful
        /// <summary>
        /// Node texts for the energy manager tree: produced and consumed energy, relay and
        /// derating.
        /// </summary>
        public static string TREEVIEW_ENERGYMANAGER_PRODUCED = "Produced"; // TreeView_EnergyManager_Produced
        public static string TREEVIEW_ENERGYMANAGER_CONSUMED = "Consumed"; // TreeView_EnergyManager_Consumed
        public static string TREEVIEW_ENERGYMANAGER_RELAIS = "Relay"; // TreeView_EnergyManager_Relais
        public static string TREEVIEW_ENERGYMANAGER_DERATING = "Derating"; // TreeView_EnergyManager_Derating
        /// <summary>
        /// A heading for the measurement list, followed by one name per value, running from the
        /// grid and panel readings through temperature and yields.
        /// </summary>
        public static string MEASUREMENTVALUES = "Measurement values"; // MeasurementValues
        public static string MEASUREMENTVALUE_GRIDVOLTAGE = "Grid voltage"; // MeasurementValue_GridVoltage
        public static string MEASUREMENTVALUE_GRIDCURRENT = "Grid current"; // MeasurementValue_GridCurrent
        public static string MEASUREMENTVALUE_GRIDPOWER = "Grid power"; // MeasurementValue_GridPower
        public static string MEASUREMENTVALUE_GRIDFREQUENCY = "Grid frequency"; // MeasurementValue_GridFrequency
        public static string MEASUREMENTVALUE_PANELVOLTAGE = "Panel voltage"; // MeasurementValue_PanelVoltage
        public static string MEASUREMENTVALUE_PANELCURRENT = "Panel current"; // MeasurementValue_PanelCurrent
        public static string MEASUREMENTVALUE_PANELPOWER = "Panel power"; // MeasurementValue_PanelPower
        public static string MEASUREMENTVALUE_TEMPERATURE = "Temperature"; // MeasurementValue_Temperature
        public static string MEASUREMENTVALUE_DAILY_YIELD = "Daily yield"; // MeasurementValue_DailyYield
        public static string MEASUREMENTVALUE_TOTAL_YIELD = "Total yield"; // MeasurementValue_TotalYield
        /// <summary>
        /// Date and time close the measurement list and have their own keys, separate from the
        /// yield table's time header.
        /// </summary>
        public static string MEASUREMENTVALUE_DATE = "Date"; // MeasurementValue_Date
        public static string MEASUREMENTVALUE_TIME = "Time"; // MeasurementValue_Time

        // Not in the language resources: these keep their English texts in every language.
        public static string YIELD_TABLE_HEADER_TOTAL = "Total";
    }
}
