/*
 * Shows the error-log tab and the yield chart and grid of the main form. User actions on the
 * error-log tab raise events that carry the selected project id and inverter addresses: entering
 * the tab, changing tree checks, and the read and delete buttons. Whatever subscribes to these
 * events does the work and reports back through ErrorLogStarted, ErrorLogProgress and
 * ErrorLogFinished. Those three drive a modal progress screen and then fill the error grid.
 * Started adds the abort handler and Finished removes it, so the calls must come in that order.
 * The yield methods turn a YieldDataCollection into chart series or into grid rows with one row
 * per timestamp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BusinessLogic;
using contracts.contracts.errorMessages;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using Jalvalio.ControlLibrary;
using Jalvalio.TeeChartExtension;
using UserServiceSoftware.Language;
using UserServiceSoftware.Properties;
namespace UserServiceSoftware.View
{
    partial class MainForm
    {
        private void TabPage_ErrorLog_Entered(object sender, System.EventArgs e)
        {
            // Both entering the tab and changing tree checks reload the log from the database for
            // the current selection. The invoke throws NotImplementedException if nothing has
            // subscribed yet.
            InvokeErrorLogReadEntriesFromDB(selectedProjectId, GetSelectedInvertersAddresses());
        }

        private void TabPage_ErrorLog_Left(object sender, System.EventArgs e)
        {

            
        }
        
        private void TabPage_ErrorLog_TreeViewCheckChanged(object sender, System.EventArgs e)
        {
            InvokeErrorLogReadEntriesFromDB(selectedProjectId, GetSelectedInvertersAddresses());
        }

        private void Button_ErrorLog_Read_Click(object sender, System.EventArgs e)
        {
            InvokeErrorLogReadEntriesFromDevice(selectedProjectId, GetSelectedInvertersAddresses());
        }

        private void Button_ErrorLog_Delete_Click(object sender, System.EventArgs e)
        {
           InvokeErrorLogDeleteEntriesInDB(selectedProjectId, GetSelectedInvertersAddresses());
        }

        private void Button_ErrorLog_DeleteCompletly_Click(object sender, System.EventArgs e)
        {
           InvokeErrorLogDeleteEntriesCompletely(selectedProjectId, GetSelectedInvertersAddresses());
        }

        private void DataGridView_Errors_SelectionChanged(object sender, System.EventArgs e)
        {
            // Every selection change is cleared at once, so grid rows never stay highlighted.
            DataGridView_Errors.ClearSelection();
        }

        #region Implementation of IErrorLogView

        public void ErrorLogStarted(ErrorLogServiceAction action)
        {
            progressScreen.Text = LanguageText.ERRORLOG_PROGRESS_CAPTION;
            progressScreen.Text_AbortButton = LanguageText.DIALOG_ABORT;
            // The abort handler is added on each call and removed only in ErrorLogFinished. Each
            // Started therefore needs a matching Finished, or one abort click would raise
            // ErrorLogAbort more than once.
            progressScreen.OnAbort += InvokeErrorLogAbort;
            progressScreen.ShowModal();
        }

        public void ErrorLogProgress(double progress, ErrorLogServiceAction action, string device)
        {
            // Delete and device-read actions log the device being processed. ReadFromDB logs the
            // saving-to-database text instead. Any other action logs nothing but still moves the
            // bar.
            switch (action)
            {
                case ErrorLogServiceAction.DeleteCompletely:              
                case ErrorLogServiceAction.DeleteEntriesInDB:
                case ErrorLogServiceAction.ReadFromDeviceAndSaveToDB:
                    progressScreen.AddLogText(LanguageText.PROCESSING + " " + device);
                    break;
                case ErrorLogServiceAction.ReadFromDB:
                    progressScreen.AddLogText(LanguageText.DIALOG_SAVINGTODATABASE);
                    break;
            }
            // Progress is scaled by 100 against a maximum of 10000, so inputs 0 to 100 span the
            // bar. For example, 42.567 becomes 4256.7 and the cast truncates it to 4256.
            progressScreen.Maximum = 10000;
            progressScreen.Value = (int) (progress*100);
        }

        public void ErrorLogFinished(ErrorLogServiceState state,System.Collections.Generic.IEnumerable<ErrorMessageViewModel> results)
        {
            // Unhooking, hiding and clearing the grid come first. As a result, a canceled run or
            // an empty result still closes the progress screen and leaves the grid empty.
            progressScreen.OnAbort -= InvokeErrorLogAbort;
            progressScreen.Hide();
            DataGridView_Errors.Rows.Clear();

            // A canceled run shows an information dialog and then still falls through. Any results
            // it did return are listed below.
            if (state == ErrorLogServiceState.Canceled)
            {
                JalvalioMessageBox.ShowDialog(LanguageText.DIALOG_ERRORLOG_DELETINGNOTPOSSIBLE,"ErrorLog",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }

            if (results == null || !results.Any()) 
                return;

            results.ToList().ForEach(m =>
            {
                System.Drawing.Image cellImage = null;

                // A classification other than these three leaves the image null, and the icon cell
                // stays empty.
                switch (m.Classification)
                {
                    case ErrorMessageClassification.Error: 
                        cellImage = ToolbarIcons.Problem.ToBitmap();
                        break;
                    case ErrorMessageClassification.Hint:
                        cellImage = ToolbarIcons.Info.ToBitmap();
                        break;
                    case ErrorMessageClassification.Warning:
                        cellImage = ToolbarIcons.Warning.ToBitmap();
                        break;
                }

                // Toolbar icons are scaled to 16 by 16 so they fit the row height of the icon
                // column.
                if(cellImage != null)
                    cellImage = new Bitmap(cellImage, new System.Drawing.Size(16, 16));

                // Timestamps that SqlCeDateTime.Valid rejects are shown as empty text. The "yyy"
                // specifier prints a four-digit year in full.
                var timestampStart = contracts.datacontracts.SqlCeDateTime.Valid(m.TimestampStart) ? m.TimestampStart.ToString("yyy-MM-dd HH:mm:ss") : string.Empty;
                var timestampEnd = contracts.datacontracts.SqlCeDateTime.Valid(m.TimestampEnd) ? m.TimestampEnd.ToString("yyy-MM-dd HH:mm:ss") : string.Empty;

                // Entries that are not extended always show this literal as their end time,
                // whatever the stored value is.
                if (!m.isExtendedEntry)
                {
                    timestampEnd = "not supported";
                }

                // The argument order must match the column order of DataGridView_Errors: inverter,
                // icon, text, start, end, state, count.
                DataGridView_Errors.Rows.Add(m.InverterName,
                                             cellImage,
                                             m.Text,
                                             timestampStart,
                                             timestampEnd,
                                             m.State,
                                             m.Count);
            });

        }

        public event System.EventHandler ErrorLogAbort;
        void InvokeErrorLogAbort(object sender, System.EventArgs e)
        {
            // With no subscriber, an abort click does nothing.
            if (ErrorLogAbort != null)
                ErrorLogAbort(sender, e);
        }

        public event System.Action<int, System.Collections.Generic.IEnumerable<byte>> ErrorLogReadEntriesFromDB;
        void InvokeErrorLogReadEntriesFromDB(int projectId, System.Collections.Generic.IEnumerable<byte> addressesToProcess)
        {
            // Unlike abort, a missing subscriber here is an error. The handler must be attached
            // before the tab can be entered or its tree checks changed.
            if (ErrorLogReadEntriesFromDB == null)
                throw new System.NotImplementedException();

            ErrorLogReadEntriesFromDB(projectId, addressesToProcess);
        }

        public event System.Action<int, System.Collections.Generic.IEnumerable<byte>, bool> ErrorLogReadEntriesFromDevice;
        void InvokeErrorLogReadEntriesFromDevice(int projectId, System.Collections.Generic.IEnumerable<byte> addressesToProcess)
        {
            if (ErrorLogReadEntriesFromDevice == null)
                throw new System.NotImplementedException();
            // The third argument is true only when the configured product type is datalogger.
            bool isServiceSoftware = (SoftwareConfiguration.ProductType == ProductTypes.datalogger);
            ErrorLogReadEntriesFromDevice(projectId, addressesToProcess,isServiceSoftware);
        }

        public event System.Action<int, System.Collections.Generic.IEnumerable<byte> > ErrorLogDeleteEntriesInDB;
        void InvokeErrorLogDeleteEntriesInDB(int projectId, System.Collections.Generic.IEnumerable<byte> addressesToProcess)
        {
            if (ErrorLogDeleteEntriesInDB == null)
                throw new System.NotImplementedException();

            ErrorLogDeleteEntriesInDB(projectId, addressesToProcess);
        }

        public event System.Action<int, System.Collections.Generic.IEnumerable<byte> > ErrorLogDeleteEntriesCompletely;
        void InvokeErrorLogDeleteEntriesCompletely(int projectId, System.Collections.Generic.IEnumerable<byte> addressesToProcess)
        {
            if (ErrorLogDeleteEntriesCompletely == null)
                throw new System.NotImplementedException();

            ErrorLogDeleteEntriesCompletely(projectId, addressesToProcess);
        }



        #endregion

        /// <summary>
        /// Builds chart series from the collection and picks a curve or a histogram by Notation.
        /// Inverter series are passed separately from the other left-axis series. The chart is left
        /// untouched when the collection or its inverter data is null.
        /// </summary>
        private void Yield_Draw(YieldDataCollection yieldDataCollection, bool SemConsumedSelected, bool SemProducedSelected, bool SemRelaisSelected, bool SemDeratingSelected)
        {
            if (yieldDataCollection == null)
                return;

            if (yieldDataCollection.InvertersData == null)
                return;

            ToolStripProgressBar_Busy.Value = 0;
            // The bar's maximum is the inverter count. It is shown while the chart is rebuilt and
            // hidden again at the end.
            ToolStripProgressBar_Busy.Maximum = yieldDataCollection.InvertersData.Count;
            ToolStripProgressBar_Busy.Style = ProgressBarStyle.Continuous;
            ToolStripProgressBar_Busy.Visible = true;

            var unitString = BusinessLogic.Helper.PowerUnitString(yieldDataCollection.Notation);
            
            Chart_Yield.Jalvalio_Clear();

            if (yieldDataCollection.InvertersData == null)
                return;

            // This query is deferred, so the inverter points are projected only when the chart
            // enumerates the series.
            var inverters = yieldDataCollection.InvertersData.Select(i => new SeriesData
                {
                    Name = i.Name,
                    Color = i.TraceColor,
                    Points = i.Values.Select(v => new SeriesDataPoint
                        {
                            Timestamp = v.TimeStamp,
                            Value = v.Value
                        })
                });

            var series = new List<SeriesData>();

            // EnergyManagerData itself is read without a null check, so it has to be set whenever
            // inverter data exists. Each energy-manager series is added only when its data is
            // present and its checkbox flag is set. Left-axis series use alpha 100, so they stay
            // semi-transparent over the inverter traces.
            if (yieldDataCollection.EnergyManagerData.Consumed != null && SemConsumedSelected)
                series.Add(new SeriesData
                               {
                                   Name = "SEM Consumed",
                                   Color = System.Drawing.Color.FromArgb(100, Color.Red),
                                   Points = yieldDataCollection.EnergyManagerData.Consumed.Select(i => new SeriesDataPoint()
                                       {
                                           Timestamp = i.TimeStamp,
                                           Value = i.Value
                                       })
                               });

            if (yieldDataCollection.EnergyManagerData.Produced != null && SemProducedSelected)
                series.Add(new SeriesData
                {
                    Name = "SEM Produced",
                    Color = System.Drawing.Color.FromArgb(100, Color.Yellow),
                    Points = yieldDataCollection.EnergyManagerData.Produced.Select(i => new SeriesDataPoint()
                    {
                        Timestamp = i.TimeStamp,
                        Value = i.Value
                    })
                });

            // Plant data has no selection flag and is drawn whenever it is present.
            if (yieldDataCollection.PlantData != null)
                series.Add(new SeriesData
                               {
                                   Name = yieldDataCollection.PlantData.Name,
                                   Color = Color.FromArgb(100, Color.ForestGreen),
                                   Points = yieldDataCollection.PlantData.Values.Select(i => new SeriesDataPoint()
                                       {
                                           Timestamp = i.TimeStamp,
                                           Value = i.Value
                                       })
                               });

            // Relais and derating series go to a separate right axis with stronger alpha 180. They
            // are drawn only for DayCurve, and the histogram cases ignore them.
            var rightSeries = new List<SeriesData>();

            if (yieldDataCollection.EnergyManagerData.RelaisState != null && SemRelaisSelected)
                rightSeries.Add(new SeriesData
                               {
                                   Name = "Relais [%]",
                                   Color = Color.FromArgb(180, Color.Blue),
                                   Points = yieldDataCollection.EnergyManagerData.RelaisState.Select(i => new SeriesDataPoint()
                                       {
                                           Timestamp = i.TimeStamp,
                                           Value = i.Value
                                       })
                               });

            if (yieldDataCollection.EnergyManagerData.DeratingValue != null && SemDeratingSelected)
                rightSeries.Add(new SeriesData
                               {
                                   Name = "Derating [%]",
                                   Color = Color.FromArgb(180, Color.Black),
                                   Points = yieldDataCollection.EnergyManagerData.DeratingValue.Select(i => new SeriesDataPoint()
                                       {
                                           Timestamp = i.TimeStamp,
                                           Value = i.Value
                                       })
                               });

            var powerScale = yieldDataCollection.PowerScale;
            double autoscale = powerScale;

            // Every histogram scale shares the factor 1.1*1.2 = 1.32. With a powerScale of 10000,
            // the day curve uses 10000 and the overall view uses 13200. The year view uses
            // 13200/12*1.8 = 1980, and the month view uses 13200/365*2.2 ≈ 79.56. Unknown
            // notations take the overall branch.
            switch (yieldDataCollection.Notation)
            {
                case YieldNotation.DayCurve:

                    autoscale = powerScale;

                    Chart_Yield.Jalvalio_DrawCurves(autoscale, unitString, inverters,series);
                    Chart_Yield.Jalvalio_Draw_RightAxis(rightSeries);
                    
                    break;
                case YieldNotation.MonthHistogram:
                    
                    autoscale = powerScale*1.1*1.2/365d*2.2;
                    Chart_Yield.Jalvalio_Histogram(autoscale, unitString, inverters, series);
                    
                    break;
                case YieldNotation.YearHistogram:
                    
                    autoscale = powerScale*1.1*1.2/12d*1.8;
                    Chart_Yield.Jalvalio_Histogram(autoscale, unitString, inverters, series);
                    
                    break;
                case YieldNotation.OverallHistogram:
                default:
                    
                    autoscale = powerScale*1.1*1.2;
                    Chart_Yield.Jalvalio_Histogram(autoscale, unitString, inverters, series);
                    
                    break;
            }

            ToolStripProgressBar_Busy.Visible = false;
        }

        /// <summary>
        /// Fills one grid row per distinct inverter timestamp. The row holds the timestamp, then
        /// one column per inverter in InvertersData order, then the plant column if plant data
        /// exists, then the consumed, produced, relais and derating columns for each set flag. The
        /// grid's columns must be laid out to match. Unlike Yield_Draw, only a null collection is
        /// caught here, so InvertersData must be set.
        /// </summary>
        private void Yield_FillDataGrid(YieldDataCollection yieldDataCollection, bool SemConsumedSelected, bool SemProducedSelected, bool SemRelaisSelected, bool SemDeratingSelected)
        {
            if (yieldDataCollection == null)
                    return;

            ToolStripProgressBar_Busy.Value = 0;
            // The timeline comes from inverter timestamps alone. Plant or energy-manager values at
            // other times never get a row. The query is deferred and runs twice, once for Count
            // and once for ToList.
            var timeLine = yieldDataCollection.InvertersData
                .SelectMany(d => d.Values)
                .OrderBy(x => x.TimeStamp)
                .Select(x => x.TimeStamp)
                .Distinct();

            ToolStripProgressBar_Busy.Maximum = timeLine.Count();
            ToolStripProgressBar_Busy.Style = ProgressBarStyle.Continuous;
            ToolStripProgressBar_Busy.Visible = true;

            // Day curves show the time of day, and all other notations show the date only.
            var timeFormatString = yieldDataCollection.Notation == YieldNotation.DayCurve
                                       ? "yyyy-MM-dd HH:mm"
                                       : "yyyy-MM-dd";
            // Day and month values use general formatting and keep their full precision. Year and
            // overall values use fixed-point with the culture's default number of decimals. For
            // example, 12.3456 shows as 12.35 when the culture uses two digits.
            var valueFormatString = yieldDataCollection.Notation == YieldNotation.DayCurve ||
                                    yieldDataCollection.Notation == YieldNotation.MonthHistogram
                                        ? "G"
                                        : "F";


            var areaDataVisible = yieldDataCollection.PlantData != null;

            var data = yieldDataCollection.InvertersData; //Alle Datenreihen holen die im Chart hinterlegt sind.

            timeLine.ToList().ForEach(x =>
            {
                // The bar is advanced once per timestamp and reaches its maximum on the last row.
                ToolStripProgressBar_Busy.Value++;

                var dataRowContent = new List<string>();
                
                dataRowContent.Add(x.ToString(timeFormatString));//Zeitstempel eintragen

                data.ToList().ForEach(y => //Alle Datenreihen durchlaufen
                {
                    var xx = x;
                    // Each cell scans the whole series for a matching timestamp, so filling costs
                    // timestamps times points per column. If a timestamp is duplicated, the first
                    // value wins, and a missing value shows the no-value text.
                    var resultValue = y.Values.Where(n => n.TimeStamp == xx).Select(n => n.Value);
                    var resultValueString = resultValue.Any()
                                                ? resultValue.First().ToString(valueFormatString)
                                                : LanguageText.NO_VALUE_AVAIABLE;
                    dataRowContent.Add(resultValueString);
                });

                if (areaDataVisible)
                {
                    var y = yieldDataCollection.PlantData; //Areadaten aus der PlantDate

                    var xx = x; //befüllt die PlantData-Spalte
                    var resultValue = y.Values.Where(n => n.TimeStamp == xx).Select(n => n.Value);
                    var resultValueString = resultValue.Any()
                                                ? resultValue.First().ToString(valueFormatString)
                                                : LanguageText.NO_VALUE_AVAIABLE;
                    dataRowContent.Add(resultValueString);
                }
                
                if (SemConsumedSelected)
                {   
                    // Unlike Yield_Draw, the Consumed list is not checked for null here, so a set
                    // flag requires that list to be present. The same holds for the Produced,
                    // RelaisState and DeratingValue lists below.
                    var y = yieldDataCollection.EnergyManagerData.Consumed; //Input

                    var xx = x; //befüllt die Consumed-Spalte
                    var resultValue = y.Where(n => n.TimeStamp == xx).Select(n => n.Value);
                    var resultValueString = resultValue.Any()
                                                ? resultValue.First().ToString(valueFormatString)
                                                : LanguageText.NO_VALUE_AVAIABLE;
                    dataRowContent.Add(resultValueString);
                }

                if (SemProducedSelected)
                {   
                    var y = yieldDataCollection.EnergyManagerData.Produced; //Input

                    var xx = x; //befüllt die Produced-Spalte
                    var resultValue = y.Where(n => n.TimeStamp == xx).Select(n => n.Value);
                    var resultValueString = resultValue.Any()
                                                ? resultValue.First().ToString(valueFormatString)
                                                : LanguageText.NO_VALUE_AVAIABLE;
                    dataRowContent.Add(resultValueString);
                }

                if (SemRelaisSelected)
                {
                    //Input
                    var y = yieldDataCollection.EnergyManagerData.RelaisState;

                    //Spalte Relaisstatus befüllen
                    var xx = x;
                    var resultValue = y.Where(n => n.TimeStamp == xx).Select(n => n.Value);
                    var resultValueString = resultValue.Any()
                                                ? resultValue.First().ToString(valueFormatString)
                                                : LanguageText.NO_VALUE_AVAIABLE;
                    dataRowContent.Add(resultValueString);
                }

                
                if (SemDeratingSelected)
                {
                    //Input
                    var y = yieldDataCollection.EnergyManagerData.DeratingValue;

                    //Spalte derating Wert befüllen
                    var xx = x;
                    var resultValue = y.Where(n => n.TimeStamp == xx).Select(n => n.Value);
                    var resultValueString = resultValue.Any()
                                                ? resultValue.First().ToString(valueFormatString)
                                                : LanguageText.NO_VALUE_AVAIABLE;
                    dataRowContent.Add(resultValueString);
                }

                

                // The string array is passed as the params object array of Rows.Add, so each
                // string fills one cell from the left.
                DataGridView_Yield.Rows.Add(dataRowContent.ToArray());

            });

            ToolStripProgressBar_Busy.Visible = false;

        }
    }
}
