/*
 * Implements the yield part of several view interfaces for the main window: it starts RS485 yield
 * transfers to or from the selected devices by raising events, and it shows their progress in a
 * modal progress screen as the service reports states. When a transfer ends, it reloads and
 * redraws the yield data. The yield tab's notation combo box, two date selectors and interval
 * checkbox define a date range. GetYieldMinDate and GetYieldMaxDate snap that range to whole days,
 * months or years before YieldUpdateDiagram raises the show request. The Invoke helpers throw when
 * no handler is attached, so a subscriber must be wired to these events before the yield controls
 * are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BusinessLogic;
using contracts.datacontracts;
using contracts.datacontracts.enums;
using Jalvalio.ControlLibrary;
using Jalvalio.TeeChartExtension;
using UserServiceSoftware.Language;
using UserServiceSoftware.OemBranding;
using UserServiceSoftware.View.ComPortView;
using UserServiceSoftware.View.DevicesView;
using UserServiceSoftware.View.SolarProjectView;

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
        private List<bool> lastTreeCheckedConfiguration;

        private contracts.contracts.energyManager.EnergyManagerViewEditModel energyManagerModel;

        /// <summary>
        /// Shared by the three transmission callbacks: shown modally when a transfer starts,
        /// updated while it runs, and hidden when it finishes.
        /// </summary>
        private JalvalioProgressScreen progressScreen;
        private SolarProjectEditor solarProjectEditor;
        private SolarProjectSelector solarProjectSelector;

        private ComPortSelector comPortSelector;

        private LanguageManager Language;

        private DevicesColorEditor devices_ColorEditor;

        private List<JalvalioInverterInfoBox> inverterInfoBoxList;

        private List<JalvalioInverterMeasurementBox> inverterMeasureBoxList;

        readonly IOemBranding OemBranding = new GeneralOem();


        #region  -- YieldData RS485 mainform part --

        /// <summary>
        /// Only Reading and Sending set a title; any other state leaves whatever text the progress
        /// screen last held.
        /// </summary>
        public void YieldRs485TransmissionStarted(YieldServiceState state)
        {
            if(state == YieldServiceState.Reading)  progressScreen.Text = LanguageText.DIALOG_DOWNLOAD_YIELD;
            else if (state == YieldServiceState.Sending) progressScreen.Text = LanguageText.DIALOG_UPLOAD_YIELD;
            
            progressScreen.Text_AbortButton = LanguageText.DIALOG_ABORT;
            // The abort handler is attached once per transfer (the send direction starts twice)
            // and removed in YieldRs485TransmissionFinished.
            progressScreen.OnAbort -= InvokeYieldRs485TransmissionAbort;
            progressScreen.OnAbort += InvokeYieldRs485TransmissionAbort;
            progressScreen.ShowModal();
        }

        /// <summary>
        /// States not listed here are ignored. During Communication the bar runs to 10000 and
        /// progress is scaled by 100, so a progress of 37.5 shows as 3750, which is 37.5 percent.
        /// </summary>
        public void YieldRs485TransmissionProcess(double progress, string device, YieldServiceState state)
        {
            switch(state) {
                case YieldServiceState.Skip_Answer: 
                    progressScreen.AddLogText(LanguageText.PROCESSING+" "+device);
                    break;
                case YieldServiceState.Communication:
                    progressScreen.Maximum = 10000;

                    // A NaN progress is skipped because casting NaN to int gives no meaningful bar
                    // position; the bar keeps its previous value.
                    if (!double.IsNaN(progress)) progressScreen.Value = (int)(progress * 100.0);
                    break;
                case YieldServiceState.PreProcessing: 
                    progressScreen.AddLogText(LanguageText.DIALOG_SYNCHDATETIME);
                    break;
                case YieldServiceState.PostProcessing: 
                    // PostProcessing reuses the Maximum set during Communication and scales
                    // progress the same way.
                    progressScreen.Value = (int)(progress * 100.0);
                    progressScreen.AddLogText(LanguageText.DIALOG_SAVINGTODATABASE);
                    break;
                case YieldServiceState.NoResponse:
                    DisplayNoResponseLogText();
                    break;
            }        
        }

        public bool YieldRs485QuestionSetTime(string device)
        {
            // The "#" placeholder in the localized text is replaced by the device name in single
            // quotes. The Yes button is labelled OK and reports JalvalioDialogResult.OK, so only
            // that button returns true; No or closing the dialog returns false.
            if (JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_YIELD_QUESTION_SET_TIME.Replace("#"," '"+device+"' "), LanguageText.DIALOG_YIELDDATA_PROCESSING_TITLE,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, LanguageText.BUTTON_OK, LanguageText.BUTTON_NO) == JalvalioDialogResult.OK)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Unhooking the abort handler first means a later abort click cannot reach a transfer that
        /// has already ended. The error boxes come after the progress screen is hidden, so they are
        /// not left behind the modal dialog.
        /// </summary>
        public void YieldRs485TransmissionFinished(YieldServiceState state)
        {
            progressScreen.OnAbort -= InvokeYieldRs485TransmissionAbort;
            progressScreen.Hide();

            // The cache is reloaded before the date limits are refreshed and the chart is redrawn,
            // so both work from the newly transferred data.
            InvokeYieldDataReloadCache(selectedProjectId);
            InvokeYieldDataStartDateLimitsUpdate(GetYieldNotation());
            
            YieldUpdateDiagram();

            // DatabaseError and NoResponse are checked independently, and each shows its own
            // message box.
            if (state == YieldServiceState.DatabaseError)
            {
                DisplayDatabaseErrorMessageBox();
            }
            if (state == YieldServiceState.NoResponse)
            {
                DisplayCommunicationErrorMessageBox();
            }
        }

        public event Action<int, IEnumerable<byte>> YieldRs485DownloadStart;

        /// <summary>
        /// Raising the event without a subscriber throws NotImplementedException instead of
        /// silently doing nothing; the same rule holds for the upload and abort helpers.
        /// </summary>
        private void InvokeYieldRs485DownloadStart(int projectId, IEnumerable<byte> addressesToProcess)
        {
            if (YieldRs485DownloadStart == null) throw new NotImplementedException();
            YieldRs485DownloadStart(projectId, addressesToProcess);
        }

        public event Action<int, IEnumerable<byte>> YieldRs485UploadStart;

        private void InvokeYieldRs485UploadStart(int projectId, IEnumerable<byte> addressesToProcess)
        {
            if (YieldRs485UploadStart == null) throw new NotImplementedException();
            YieldRs485UploadStart(projectId, addressesToProcess);
        }

        public event Action YieldRs485TransmissionAbort;

        /// <summary>
        /// The signature matches the progress screen's OnAbort handler so it can be attached
        /// directly; sender and arguments are ignored.
        /// </summary>
        private void InvokeYieldRs485TransmissionAbort(object sender, EventArgs e)
        {
            if (YieldRs485TransmissionAbort == null) throw new NotImplementedException();
            YieldRs485TransmissionAbort();
        }
        #endregion
        #region -- YieldDataRS485 user interface --
        /// <summary>
        /// When no device is selected, an information box is shown and no upload event is raised.
        /// The selected addresses are queried again when the event is raised.
        /// </summary>
        private void YieldSendToInverters()
        {
            if (!GetSelectedDeviceAddresses().Any())
            {
                JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_YIELDDATA_PROCESSING_MESSAGE, LanguageText.DIALOG_YIELDDATA_PROCESSING_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, LanguageText.BUTTON_OK, LanguageText.BUTTON_CANCEL);
                return;
            }
            
            InvokeYieldRs485UploadStart(selectedProjectId, GetSelectedDeviceAddresses());
        }

        /// <summary>
        /// Mirrors YieldSendToInverters for the download direction, with the same empty-selection
        /// guard.
        /// </summary>
        private void YieldReceiveFromInverters()
        {
            if (!GetSelectedDeviceAddresses().Any())
            {
                JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_YIELDDATA_PROCESSING_MESSAGE, LanguageText.DIALOG_YIELDDATA_PROCESSING_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, LanguageText.BUTTON_OK, LanguageText.BUTTON_CANCEL);
                return;
            }

            InvokeYieldRs485DownloadStart(selectedProjectId, GetSelectedDeviceAddresses());
        }
        #endregion

        /// <summary>
        /// Sending overwrites data on the devices, so it first asks for confirmation; only a result
        /// of JalvalioDialogResult.OK starts the upload. Receiving below asks nothing.
        /// </summary>
        private void Button_YieldSendToInverters_Click(object sender, EventArgs e)
        {
            if (JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_YIELD_QUESTION, LanguageText.DIALOG_YILED_TITLE,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, LanguageText.BUTTON_YES, LanguageText.BUTTON_NO) == JalvalioDialogResult.OK)
            {
                YieldSendToInverters();
            }
        }

        private void Button_YieldReceiveFromInverters_Click(object sender, EventArgs e)
        {
            YieldReceiveFromInverters();
        }

        #region -- YieldData UI --
        /// <summary>
        /// Without a selection, SelectedIndex would be -1 and GetYieldNotation would cast it to an
        /// undefined notation, so the first item is picked here. Cache reload, date-limit update
        /// and redraw then run in the same order as after a transfer.
        /// </summary>
        void Mainform_YieldInit()
        {
            Chart_Yield.Jalvalio_ChartSetupWithZoom(JalvalioControlCommon.BackColorContent, JalvalioControlCommon.ForeColor, JalvalioControlCommon.FontBig);

            if (ComboBox_Yield_Notation.SelectedItem == null)
            {
                ComboBox_Yield_Notation.SelectedItem = ComboBox_Yield_Notation.Items[0];
            }
            InvokeYieldDataReloadCache(selectedProjectId);
            InvokeYieldDataStartDateLimitsUpdate(GetYieldNotation());
            YieldUpdateDiagram();
        }

        /// <summary>
        /// The chart edit menu is enabled only while the yield tab is active, and it is disabled
        /// again on leaving.
        /// </summary>
        private void TabPage_Yield_Entered(object sender, EventArgs e)
        {
            YieldUpdateDiagram();
            ToolStripMenuItem_Edit_Chart.Enabled = true;
        }

        private void TabPage_Yield_Left(object sender, EventArgs e)
        {
            ToolStripMenuItem_Edit_Chart.Enabled = false;
        }

        private void TabPage_Yield_TreeViewCheckChanged(object sender, EventArgs e)
        {
            YieldUpdateDiagram();
        }

        private void dateTimeSelectorMin_ValueChanged(object sender, EventArgs e)
        {
            dateTimeSelector_ValueChanged(sender, e);
        }
        private void dateTimeSelectorMax_ValueChanged(object sender, EventArgs e)
        {
            dateTimeSelector_ValueChanged(sender, e);
        }
        /// <summary>
        /// Turning the interval on copies the minimum into the maximum, so the range starts as a
        /// single period. When the checkbox is off, GetYieldMaxDate uses the minimum selector
        /// anyway.
        /// </summary>
        void Yield_CheckBox_EnableUserInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                DateTimeSelector_Yield_Max.Enabled = ((CheckBox)sender).Checked;
                DateTimeSelector_Yield_Max.Value = DateTimeSelecto_Yield_Min.Value;
            }
        }
        /// <summary>
        /// The bitmap and the dialog are disposed whether or not the user saves.
        /// </summary>
        private void ToolStripMenuItem_Edit_Chart_Screenshot_Click(object sender, EventArgs e)
        {
            var bitmap = Chart_Yield.Jalvalio_GenerateBitmap();
            var saveFileDialog = new SaveFileDialog() { Filter = SoftwareConfiguration.BmpFileFilter };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            { bitmap.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp); }
            bitmap.Dispose();
            saveFileDialog.Dispose();
        }
        /// <summary>
        /// Depends on the combo box items being in the same order as the YieldNotation values.
        /// </summary>
        YieldNotation GetYieldNotation()
        {
            return (YieldNotation)ComboBox_Yield_Notation.SelectedIndex;
        }
        /// <summary>
        /// Truncates the selector value to the start of its period. Under Monthly, the 17th at
        /// 14:30 becomes the 1st of that month at midnight; Yearly gives the 1st of January. Total
        /// uses the SqlCeDateTime minimum to cover all stored data.
        /// </summary>
        DateTime GetYieldMinDate()
        {
            DateTime minDate = DateTimeSelecto_Yield_Min.Value;

            switch (GetYieldNotation())
            {
                case YieldNotation.Daily:
                    return new DateTime(minDate.Year, minDate.Month, minDate.Day);
                case YieldNotation.Monthly:
                    return new DateTime(minDate.Year, minDate.Month, 1);
                case YieldNotation.Yearly:
                    return new DateTime(minDate.Year, 1, 1);
                case YieldNotation.Total:
                default:
                    return SqlCeDateTime.MinValue;
            }
        }

        /// <summary>
        /// Extends the value to the last day of its period. Under Monthly, February of a leap year
        /// gives the 29th via DaysInMonth, and Yearly gives the 31st of December. These results are
        /// dates at midnight, so the bound is the start of that last day.
        /// </summary>
        DateTime GetYieldMaxDate()
        {
            DateTime maxDate = CheckBox_Yield_EnableUserInterval.Checked
                ? DateTimeSelector_Yield_Max.Value : DateTimeSelecto_Yield_Min.Value;
            switch (GetYieldNotation())
            {
                case YieldNotation.Daily:
                    return new DateTime(maxDate.Year, maxDate.Month, maxDate.Day);
                case YieldNotation.Monthly:
                    return new DateTime(maxDate.Year, maxDate.Month, DateTime.DaysInMonth(maxDate.Year, maxDate.Month));
                case YieldNotation.Yearly:
                    return new DateTime(maxDate.Year, 12, 31);
                case YieldNotation.Total:
                default:
                    return SqlCeDateTime.MaxValue;
            }
        }

        /// <summary>
        /// Every control change funnels into this one request, which passes notation, addresses,
        /// range and plant flag together.
        /// </summary>
        void YieldUpdateDiagram()
        {
            InvokeYieldDataStartShow(GetYieldNotation(), GetSelectedDeviceAddresses(), GetYieldMinDate(), GetYieldMaxDate(), PlantSelected());
        }

        /// <summary>
        /// Total always spans the full SqlCeDateTime range, so the date controls are hidden because
        /// they would have no effect.
        /// </summary>
        private void ComboBox_Yield_Notation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetYieldNotation() == YieldNotation.Total)
            {
                DateTimeSelecto_Yield_Min.Visible = false;
                DateTimeSelector_Yield_Max.Visible = false;
                CheckBox_Yield_EnableUserInterval.Visible = false;
            }
            else
            {
                DateTimeSelecto_Yield_Min.Visible = true;
                DateTimeSelector_Yield_Max.Visible = true;
                CheckBox_Yield_EnableUserInterval.Visible = true;
            }
            // The limits are refreshed before the redraw, so the selectors match the newly chosen
            // granularity.
            InvokeYieldDataStartDateLimitsUpdate(GetYieldNotation());
            YieldUpdateDiagram();
        }

        /// <summary>
        /// Keeps min no later than max. Moving the minimum past the maximum drags the maximum
        /// along; moving the maximum before the minimum drags the minimum back. The selector is
        /// identified by its Name string. Any exception in this block is swallowed, and the diagram
        /// is still redrawn.
        /// </summary>
        private void dateTimeSelector_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (((JalvalioDateTimeSelector)sender).Name == "DateTimeSelecto_Yield_Min")
                {
                    if (DateTimeSelecto_Yield_Min.Value > DateTimeSelector_Yield_Max.Value)
                        DateTimeSelector_Yield_Max.Value = DateTimeSelecto_Yield_Min.Value;
                }
                else
                {
                    if (DateTimeSelector_Yield_Max.Value < DateTimeSelecto_Yield_Min.Value)
                        DateTimeSelecto_Yield_Min.Value = DateTimeSelector_Yield_Max.Value;
                }
            }
            catch { }

            YieldUpdateDiagram();
        }

        /// <summary>
        /// The diagram is redrawn before the menu state changes. A tab other than the two known
        /// views throws FieldAccessException.
        /// </summary>
        private void TabControl_YieldViewMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(sender is TabControl)) return;
            TabControl tabControl = sender as TabControl;
            YieldUpdateDiagram();

            switch (tabControl.SelectedTab.Name)
            {
                case "TabPage_YieldGraphicView":
                    ToolStripMenuItem_Edit_Chart.Enabled = true;
                    break;
                case "TabPage_YieldTabularView":
                    ToolStripMenuItem_Edit_Chart.Enabled = false;
                    break;
                default:
                    throw new FieldAccessException("Tab in TabPagesYield_X_View not found");
            }

        }
        /// <summary>
        /// Both checks compare against the designer names of the tab pages, so renaming a tab
        /// breaks them along with the switch above.
        /// </summary>
        bool GraphicalViewSelected()
        {
            return TabControl_YieldViewMode.SelectedTab.Name == "TabPage_YieldGraphicView";
        }
        bool TabularViewSelected()
        {
            return TabControl_YieldViewMode.SelectedTab.Name == "TabPage_YieldTabularView";
        }

        #endregion
        #region -- YieldData internal --

        /// <summary>
        /// Granularity follows the combo box's current notation; Total uses Hour granularity. The
        /// MinDate and MaxDate limits are set before the values, so both values can be set to max,
        /// showing the latest period.
        /// </summary>
        public void YieldDataShowDateLimits(YieldNotation notation, DateTime min, DateTime max)
        {
            switch (GetYieldNotation())
            {
                case YieldNotation.Daily:
                    DateTimeSelecto_Yield_Min.Granularity = 
                        DateTimeSelector_Yield_Max.Granularity = JalvalioDateTimeSelector.DateTimeGranularitry.Day;
                    break;
                case YieldNotation.Monthly:
                    DateTimeSelecto_Yield_Min.Granularity = 
                        DateTimeSelector_Yield_Max.Granularity = JalvalioDateTimeSelector.DateTimeGranularitry.Month;
                    break;
                case YieldNotation.Yearly:
                    DateTimeSelecto_Yield_Min.Granularity = 
                        DateTimeSelector_Yield_Max.Granularity = JalvalioDateTimeSelector.DateTimeGranularitry.Year;
                    break;
                case YieldNotation.Total:
                    DateTimeSelecto_Yield_Min.Granularity = 
                        DateTimeSelector_Yield_Max.Granularity = JalvalioDateTimeSelector.DateTimeGranularitry.Hour;
                    break;
            }

            DateTimeSelecto_Yield_Min.MinDate = min;
            DateTimeSelecto_Yield_Min.MaxDate = max;
            DateTimeSelector_Yield_Max.MinDate = min;
            DateTimeSelector_Yield_Max.MaxDate = max;
            DateTimeSelecto_Yield_Min.Value = max;
            DateTimeSelector_Yield_Max.Value = max;
        }
        #endregion

    }
}
