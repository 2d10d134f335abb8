/*
 * Shows yield data and handles the project and COM port menus for the main form. The presenter
 * brackets a yield load with YieldDataStarted and YieldDataFinished, and YieldDataShowValues draws
 * the chart and/or rebuilds the table in between. YieldDataShowValues reads the energy manager
 * subnodes that ShowUpdateSolarProject adds to ProjectTreeView to decide which series to show. The
 * project menu handlers open the editor, selector and manager dialogs and forward their results
 * through public events via private Invoke wrappers, each of which throws NotImplementedException
 * when nothing is subscribed. The field selectedProjectId is the shared state that the project
 * handlers read and that SolarProject_Update and ShowUpdateSolarProject set.
 */
using Jalvalio.ControlLibrary;
using Jalvalio.TeeChartExtension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using UserServiceSoftware.Language;
using UserServiceSoftware.Properties;
using UserServiceSoftware.View.BootloadingView;
using contracts.contracts.solarproject;
using contracts.datacontracts.models.common;
using contracts.datacontracts.enums;
using contracts.contracts.communicationPort;
using UserServiceSoftware.View.ComPortView;
using UserServiceSoftware.View.DevicesView;
using UserServiceSoftware.View.EnergyManager;
using UserServiceSoftware.View.ErrorLogView;
using UserServiceSoftware.View.InvertersFindView;
using UserServiceSoftware.View.SolarProjectView;
using UserServiceSoftware.View.YieldDataView;
using UserServiceSoftware.View.YieldRS485View;
using contracts.contracts.inverter;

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
        #region IYieldDataView
        /// <summary>
        /// Works out which energy manager series are selected and picks the unit and number format
        /// from the notation. It then passes the same four flags, in the order consumed, produced,
        /// relais, derating, to Yield_Draw and/or Yield_FillDataGrid, and appends a totals row to
        /// the table.
        /// </summary>
        public void YieldDataShowValues(YieldDataCollection yieldDataCollection)
        {
            // The plant area counts as visible when plant data or either energy manager series is
            // present. The plant column and its total are added only when PlantData is set.
            var areaDataVisible = yieldDataCollection.PlantData != null
                || yieldDataCollection.EnergyManagerData.Produced != null
                || yieldDataCollection.EnergyManagerData.Consumed != null;

            // Takes the first child of the root whose Tag is a non-inverter DeviceEditViewModel,
            // that is, the energy manager node. If there is none, or it has no subnodes, semNodes
            // is empty and all four flags below are false.
            var semNode = ProjectTreeView.Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(i => i.Tag is DeviceEditViewModel && !(i.Tag as DeviceEditViewModel).IsInverter);
            var semNodes = semNode != null ? semNode.Nodes.Cast<TreeNode>().ToList() : new List<TreeNode>();
            // A series counts as selected only when the energy manager reports DataPresent and a
            // checked subnode carries the matching Tag string. These strings must match the Tags
            // set in ShowUpdateSolarProject.
            var SemProducedSelected = yieldDataCollection.EnergyManagerData.DataPresent && semNodes.Any(i => i.Tag as string == "Produced" && i.Checked);
            var SemConsumedSelected = yieldDataCollection.EnergyManagerData.DataPresent && semNodes.Any(i => i.Tag as string == "Consumed" && i.Checked);
            var SemRelaisSelected = yieldDataCollection.EnergyManagerData.DataPresent && semNodes.Any(i => i.Tag as string == "Relais" && i.Checked);
            var SemDeratingSelected = yieldDataCollection.EnergyManagerData.DataPresent && semNodes.Any(i => i.Tag as string == "Derating" && i.Checked);

            string timeFormatString;
            string valueFormatString;
            string unitString;
            // Power values are shown in W as whole numbers. Day, Month and Year values are shown
            // in kWh with 4, 3 and 2 decimals, and any other notation falls back to the Year
            // settings. For example, with Month, 12.3456 is formatted by "0.000" as 12.346 in a
            // culture that uses a dot.
            switch(yieldDataCollection.Notation)
            {
                case YieldNotation.Power:
                    timeFormatString = "yyy-MM-dd HH:mm";
                    valueFormatString = "0";
                    unitString = "W";
                    break;
                case YieldNotation.Day:
                    timeFormatString = "yyyy-MM-dd";
                    valueFormatString = "0.0000";
                    unitString = "kWh";
                    break;
                case YieldNotation.Month:
                    timeFormatString = "yyyy-MM";
                    valueFormatString = "0.000";
                    unitString = "kWh";
                    break;
                case YieldNotation.Year:
                    timeFormatString = "yyyy";
                    valueFormatString = "0.00";
                    unitString = "kWh";
                    break;
                default:
                    timeFormatString = "yyyy";
                    valueFormatString = "0.00";
                    unitString = "kWh";
                    break;
            }

            // Any exception raised while drawing or building the table is discarded by the empty
            // catch at the end. In that case the grid keeps whatever columns and rows were written
            // before the exception.
            try
            {
                // Both views can be active at once. The chart is drawn first, and the table is
                // then rebuilt on its own from the same collection.
                if (GraphicalViewSelected())
                {
                    Yield_Draw(yieldDataCollection, SemConsumedSelected, SemProducedSelected, SemRelaisSelected, SemDeratingSelected);
                }
                if (TabularViewSelected())
                {
                    // The projection is a deferred sequence over InvertersData, so the Count,
                    // ElementAt and First calls below all enumerate it again.
                    var data = yieldDataCollection.InvertersData.Select(n => n);
                    var dataColumnsCounter = 0;

                    // Setting ColumnCount to 0 removes every column, so the table is rebuilt from
                    // scratch. The columns are added in a fixed order: time, one per inverter,
                    // sum, consumed, produced, relais, derating. The totals row further down
                    // depends on this order.
                    DataGridView_Yield.ColumnCount = 0;
                    DataGridView_Yield.ReadOnly = true;
                    DataGridView_Yield.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    
                    // The timestamp column is created only when there is something to show. With
                    // no inverters and no area data the grid stays without a timestamp column and
                    // the fill block below is skipped.
                    if (areaDataVisible || data.Any())
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = LanguageText.YIELD_TABLE_HEADER_TIMESTAMP;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                        dataColumnsCounter++;
                    }
                    // Adds one column per inverter, in InvertersData order, named after the
                    // inverter with the unit appended, for example "Inv1 [kWh]".
                    for (var inverterCounter = 0; inverterCounter < data.Count(); inverterCounter++)
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = data.ElementAtOrDefault(inverterCounter).Name + " [" + unitString + "]";
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                        dataColumnsCounter++;
                    }
                    // Only PlantData adds the sum column. Area data that comes solely from the
                    // energy manager produced or consumed series does not add it.
                    if (yieldDataCollection.PlantData != null)
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = LanguageText.YIELD_TABLE_HEADER_SUMVALUES + " [" + unitString + "]";
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    if (SemConsumedSelected)
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = LanguageText.TREEVIEW_ENERGYMANAGER_CONSUMED + " [" + unitString + "]";
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    if (SemProducedSelected)
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = LanguageText.TREEVIEW_ENERGYMANAGER_PRODUCED + " [" + unitString + "]";
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // Relais and derating are headed in percent whatever the notation is, but
                    // their values still use the notation's number format.
                    if (SemRelaisSelected)
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = LanguageText.TREEVIEW_ENERGYMANAGER_RELAIS + " [%]";
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    if (SemDeratingSelected)
                    {
                        DataGridView_Yield.ColumnCount++;
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].Name = LanguageText.TREEVIEW_ENERGYMANAGER_DERATING + " [%]";
                        DataGridView_Yield.Columns[DataGridView_Yield.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    // Old rows are removed only after the columns are rebuilt. Yield_FillDataGrid
                    // then writes the data rows against the new column layout.
                    DataGridView_Yield.Rows.Clear();

                    if ((data != null && data.Count() > 0) | areaDataVisible)
                    {
                        Yield_FillDataGrid(yieldDataCollection, SemConsumedSelected, SemProducedSelected, SemRelaisSelected, SemDeratingSelected);

                        // The totals row is always the last row and is addressed through RowCount
                        // - 1. Its text is white both normally and when selected, and this code
                        // does not set its background.
                        DataGridView_Yield.Rows.Add();
                        DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].DefaultCellStyle.ForeColor = Color.White;
                        DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].DefaultCellStyle.SelectionForeColor = Color.White;

                        // This branch is taken when there is area data or more than one inverter.
                        // The else branch handles the single-inverter case.
                        if (areaDataVisible || data.Count() > 1)
                        {
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[0].Value = LanguageText.YIELD_TABLE_HEADER_TOTAL;

                            if (yieldDataCollection.PlantData != null)
                            {
                                // Each inverter column gets its own TotalSum, the columns after
                                // them the plant TotalSum.
                                for (int i = 1; i < DataGridView_Yield.ColumnCount; i++)
                                {
                                    // Example with two inverters, PlantData set and consumed
                                    // selected: the columns are time, A, B, sum and consumed.
                                    // Cells 1 and 2 get A and B TotalSum, and cells 3 and 4 get
                                    // the plant TotalSum. The energy manager block below then
                                    // overwrites cell 4.
                                    DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[i].Value = (i <= data.Count() ? data.ElementAt(i - 1).TotalSum : yieldDataCollection.PlantData.TotalSum).ToString(valueFormatString);
                                }
                            }
                            else
                            {
                                // Each inverter column gets its own TotalSum. The variable total
                                // adds up TotalSum across the inverters and is written to the
                                // columns after them only when neither consumed nor produced is
                                // selected.
                                var total = 0.0;
                                // The index starts at 1 because column 0 holds the "total" label.
                                int i = 1;
                                foreach (var d in data)
                                {
                                    total += d.TotalSum;
                                    DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[i++].Value = d.TotalSum.ToString(valueFormatString);
                                }
                                // When consumed or produced is selected, the columns after the
                                // inverters are left for the energy manager block. Otherwise the
                                // running total fills them, and any relais or derating cells are
                                // overwritten below. Example: inverters with 3.0 and 4.5 and only
                                // relais selected gives total 7.5 in column 3, which the relais
                                // value then replaces.
                                if (!SemConsumedSelected && !SemProducedSelected)
                                {
                                    for (int j = i; j < DataGridView_Yield.ColumnCount; j++)
                                    {
                                        DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[j].Value = total.ToString(valueFormatString);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This branch is reached with no area data and at most one inverter.
                            // Because the outer condition needs data or area, there is exactly one
                            // inverter, so First is that inverter and its TotalSum goes to column
                            // 1.
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[0].Value = LanguageText.YIELD_TABLE_HEADER_TOTAL;
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[1].Value = data.First().TotalSum.ToString(valueFormatString);

                        }
                        // The energy manager totals fill the last columns, one per selected
                        // series, in the column order.
                        var semColumn = DataGridView_Yield.ColumnCount - new[] { SemConsumedSelected, SemProducedSelected, SemRelaisSelected, SemDeratingSelected }.Count(s => s);
                        // Example: time, two inverters, sum, consumed and produced make 6 columns,
                        // and two flags are set, so semColumn starts at 4. Consumed is written to
                        // cell 4 and produced to cell 5.
                        if (SemConsumedSelected)
                        {
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[semColumn++].Value = yieldDataCollection.EnergyManagerData.TotalSumConsumed.ToString(valueFormatString);
                        }
                        if (SemProducedSelected)
                        {
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[semColumn++].Value = yieldDataCollection.EnergyManagerData.TotalSumProduced.ToString(valueFormatString);
                        }
                        if (SemRelaisSelected)
                        {
                            // The relais total is the percentage of time the digital output was
                            // enabled. It is formatted with the notation's value format, for
                            // example "0.00" for Year.
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[semColumn++].Value = yieldDataCollection.EnergyManagerData.TotalPercentOfTimeDigitalOutputEnabled.ToString(valueFormatString);
                        }
                        if (SemDeratingSelected)
                        {
                            // Derating shows the maximum value rather than a sum. As the last
                            // possible column it does not advance semColumn.
                            DataGridView_Yield.Rows[DataGridView_Yield.RowCount - 1].Cells[semColumn].Value = yieldDataCollection.EnergyManagerData.MaxDeratingValue.ToString(valueFormatString);
                        }
                        // Column widths are fitted after every value, including the totals row,
                        // has been written.
                        DataGridView_Yield.AutoResizeColumns();
                        DataGridView_Yield.Refresh();

                    }
                }

            }
            catch { }
        }
        /// <summary>
        /// Shows a marquee progress bar while yield data loads. YieldDataFinished hides it again.
        /// </summary>
        public void YieldDataStarted()
        {
            ToolStripProgressBar_Busy.Visible = true;
            ToolStripProgressBar_Busy.Style = ProgressBarStyle.Marquee;
        }
        public void YieldDataFinished()
        {
            ToolStripProgressBar_Busy.Visible = false;
        }
        /// <summary>
        /// Each Invoke wrapper in this region raises its event directly and throws
        /// NotImplementedException when no handler is attached. A subscriber must therefore be
        /// wired up before the wrapper is called.
        /// </summary>
        public event Action<int> YieldDataReloadCache;
        private void InvokeYieldDataReloadCache(int solarProjectId)
        {
            if (YieldDataReloadCache == null) throw new NotImplementedException();
            YieldDataReloadCache(solarProjectId);
        }
        public event Action<YieldNotation> YieldDataStartDateLimitsUpdate;
        private void InvokeYieldDataStartDateLimitsUpdate(YieldNotation notation)
        {
            if (YieldDataStartDateLimitsUpdate == null) throw new NotImplementedException();
            YieldDataStartDateLimitsUpdate(notation);
        }
        /// <summary>
        /// The arguments are the notation, the selected inverters as bytes, the start and end of
        /// the range, and whether the plant is selected.
        /// </summary>
        public event Action<YieldNotation, IEnumerable<byte>, DateTime, DateTime, bool> YieldDataStartShow;
        private void InvokeYieldDataStartShow(YieldNotation notation, IEnumerable<byte> selectedInverters, DateTime start, DateTime end, bool plantSelected)
        {
            if (YieldDataStartShow == null) throw new NotImplementedException();
            YieldDataStartShow(notation, selectedInverters, start, end, plantSelected);
        }
        #endregion

        #region ISolarProject
        /// <summary>
        /// Button captions are looked up through a LanguageManager for the user culture. Export
        /// forwards all chosen ids in one call, while Delete raises SolarProject_Delete once per
        /// id. The manager is a new instance for each click, so its handlers are not detached, and
        /// it is disposed after the modal dialog closes.
        /// </summary>
        private void ToolStripMenuItem_Project_Manager_Click(object sender, EventArgs e)
        {
            var language = new LanguageManager(null, Settings.Default.UserCulture);

            var manager = new SolarProjectManager(language.GetString("Project_Manager_Button_Delete"), language.GetString("Project_Manager_Button_Export"), language.GetString("Project_Manager_Button_Select"));
            manager.Export += (i) => InvokeExportDatabase(i.ToList());
            manager.Delete += (i) => i.ToList().ForEach(Invoke_SolarProject_Delete);
            manager.Selected += ProjectSelect;
            var projects = Invoke_SolarProject_GetAll();

            manager.ShowDialog(projects);
            manager.Dispose();
        }
        private void ToolStripMenuItem_Project_New_Click(object sender, EventArgs e)
        {
            var project = new SolarProjectEditViewModel
            {
                Name = LanguageText.MY_SOLAR_SYSTEM,
            };

            // solarProjectEditor is a shared instance, so the save handler is attached only around
            // the modal ShowDialog call. Without the removal, each later click would add another
            // subscription and save the project more than once.
            this.solarProjectEditor.OnOkClick += Invoke_SolarProject_Save;
            this.solarProjectEditor.ShowDialog(project);
            this.solarProjectEditor.OnOkClick -= Invoke_SolarProject_Save;
        }
        private void ToolStripMenuItem_Project_Edit_Click(object sender, EventArgs e)
        {
            // The project to edit is the one currently held in selectedProjectId.
            var project = Invoke_SolarProject_Get(selectedProjectId);

            this.solarProjectEditor.OnOkClick += Invoke_SolarProject_Save;
            this.solarProjectEditor.ShowDialog(project);
            this.solarProjectEditor.OnOkClick -= Invoke_SolarProject_Save;
        }
        private void ToolStripMenuItem_Project_Delete_Click(object sender, EventArgs e)
        {
            JalvalioDialogResult result =
                JalvalioMessageBox.ShowDialog(
                LanguageText.PROJECT_DELETE_QUESTION_MESSAGE,
                LanguageText.PROJECT_DELETE_QUESTION_TITLE,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                LanguageText.BUTTON_YES,
                LanguageText.BUTTON_NO);
            // The delete request is forwarded only on Yes, and it targets the current
            // selectedProjectId.
            if (result == JalvalioDialogResult.Yes)
            {
                Invoke_SolarProject_Delete(selectedProjectId);
            }
        }
        /// <summary>
        /// Opens the selector with the current project preselected. ProjectSelect is subscribed
        /// only while the modal dialog is open.
        /// </summary>
        public void ToolStripMenuItem_Project_Select_Click(object sender, EventArgs e)
        {
            var projects = Invoke_SolarProject_GetAll();

            this.solarProjectSelector.OnOkClick += ProjectSelect;
            this.solarProjectSelector.ShowDialog(projects, selectedProjectId);
            this.solarProjectSelector.OnOkClick -= ProjectSelect;
        }
        /// <summary>
        /// The menu item and the refresh button both start the same inverter scan for the current
        /// project.
        /// </summary>
        private void ToolStripMenuItem_Project_ScanForInverters_Click(object sender, EventArgs e)
        {
            InvokeInvertersFind(selectedProjectId);
        }
        private void Button_Information_Refresh_Click(object sender, EventArgs e)
        {
            InvokeInvertersFind(selectedProjectId);
        }
        /// <summary>
        /// A null project resets the id to 0. ShowUpdateSolarProject may then replace that id with
        /// the first stored project before the device and yield views use it, so this call order
        /// matters. The scan uses the passed project's Id and runs only when startScan is set and
        /// the project is not null.
        /// </summary>
        public void SolarProject_Update(SolarProjectEditViewModel project, bool startScan)
        {
            selectedProjectId = project != null ? project.Id : 0;

            ShowUpdateSolarProject();
            ShowUpdateDeviceData();
            Mainform_YieldInit();

            if (startScan && project != null)
            {
                InvokeInvertersFind(project.Id);
            }
        }

        /// <summary>
        /// Keeps only the devices whose Address is among the selected device addresses, then clears
        /// the measurement value panel.
        /// </summary>
        public void ShowUpdateDeviceData()
        {
            var devices = Invoke_Devices_GetInfo(selectedProjectId);
            var selectedDevices = devices.Where(i => GetSelectedDeviceAddresses().Contains(i.Address));
            DevicesUpdateView(selectedDevices);
            FlowLayoutPanel_MeasurementValues.Controls.Clear();
        }
        public void ShowUpdateSolarProject()
        {
            var projects = Invoke_SolarProject_GetAll();
            SolarProjectEditViewModel projectNew = null;

            // A null list leaves the tree and selectedProjectId untouched.
            if (projects == null) { return; }
            if (projects.Any(i => i.Id == selectedProjectId))
            {
                // Single succeeds here because Any has just matched the id. Two projects with the
                // same id would make Single throw.
                projectNew = projects.Single(i => i.Id == selectedProjectId);
            }
            else if (projects.Any())
            {
                // When the selected id is not found, the first project becomes the selection and
                // selectedProjectId is updated to match.
                projectNew = projects.First();
                selectedProjectId = projectNew.Id;
            }
            else
            {
                // With no projects at all, communication is disabled and the editor is opened
                // without a cancel option, so a project has to be created. The Visible check skips
                // this when the editor is already open. The method returns before the tree is
                // rebuilt.
                this.DisableCommunicationControls();

                if (!this.solarProjectEditor.Visible)
                {
                    this.solarProjectEditor.OnOkClick += Invoke_SolarProject_Save;
                    this.solarProjectEditor.CanBeCanceled = false;
                    this.solarProjectEditor.ShowDialog(new SolarProjectEditViewModel { Name = LanguageText.MY_SOLAR_SYSTEM });
                    this.solarProjectEditor.OnOkClick -= Invoke_SolarProject_Save;
                    this.solarProjectEditor.CanBeCanceled = true;
                }

                return;
            }

            // The root node shows the project, and its child nodes are rebuilt from scratch.
            ProjectTreeView.Nodes[0].Text = projectNew.ToString();
            ProjectTreeView.Nodes[0].Nodes.Clear();
            ProjectTreeView.Nodes[0].Checked = true;

            var devices = Invoke_Devices_GetInfo(projectNew.Id);
            // Virtual devices get no node, and every device node starts checked. Non-inverter
            // nodes get the four series subnodes only when the yield tab was the last one
            // selected. Produced and consumed start checked, while relais and derating start
            // unchecked.
            devices.Where(i => !i.IsVirtual).ToList().ForEach(i =>
            {
                var node = new TreeNode(i.ToString()) { Tag = i, Checked = true };
                if (!i.IsInverter && lastSelectedTab == TabPage_Yield.Name)
                {
                    node.Nodes.Add(new TreeNode(LanguageText.TREEVIEW_ENERGYMANAGER_PRODUCED) { Tag = "Produced", Checked = true });
                    node.Nodes.Add(new TreeNode(LanguageText.TREEVIEW_ENERGYMANAGER_CONSUMED) { Tag = "Consumed", Checked = true });
                    node.Nodes.Add(new TreeNode(LanguageText.TREEVIEW_ENERGYMANAGER_RELAIS) { Tag = "Relais", Checked = false });
                    node.Nodes.Add(new TreeNode(LanguageText.TREEVIEW_ENERGYMANAGER_DERATING) { Tag = "Derating", Checked = false });
                }
                ProjectTreeView.Nodes[0].Nodes.Add(node);
            });

            ProjectTreeView.ExpandAll();
            ProjectTreeView.ShowPlusMinus = true;
        }
        public event Action<int> SolarProject_Delete;
        private void Invoke_SolarProject_Delete(int id)
        {
            if (SolarProject_Delete == null) throw new NotImplementedException();
            SolarProject_Delete(id);
        }
        public event Func<IEnumerable<SolarProjectEditViewModel>> SolarProject_GetAll;
        private IEnumerable<SolarProjectEditViewModel> Invoke_SolarProject_GetAll()
        {
            if (SolarProject_GetAll == null) throw new NotImplementedException();
            return SolarProject_GetAll();
        }
        public event Func<int, SolarProjectEditViewModel> SolarProject_Get;
        private SolarProjectEditViewModel Invoke_SolarProject_Get(int id)
        {
            if (SolarProject_Get == null) throw new NotImplementedException();
            return SolarProject_Get(id);
        }
        public event Action<SolarProjectEditViewModel> SolarProject_Save;
        private void Invoke_SolarProject_Save(SolarProjectEditViewModel project)
        {
            if (SolarProject_Save == null) throw new NotImplementedException();
            SolarProject_Save(project);
        }
        #endregion

        #region ICommunicationPort
        /// <summary>
        /// Returns early unless the sender is a drop-down item with a Tag. Otherwise it forwards
        /// the ConnectionString of the port stored in that Tag.
        /// </summary>
        private void Menu_ComportSelect(object sender, EventArgs e)
        {
            if (sender == null) return;
            if (!(sender is ToolStripDropDownItem)) return;
            if ((sender as ToolStripDropDownItem).Tag == null) return;

            var port = (sender as ToolStripMenuItem).Tag as CommunicationPortModel;

            InvokeCommunicationPortSelect(port.ConnectionString);
        }
        /// <summary>
        /// The port list is rebuilt each time the drop-down opens, so it reflects the ports present
        /// at that moment.
        /// </summary>
        private void ToolStripMenuItem_Edit_Settings_COMPort_DropDownOpening(object sender, EventArgs e)
        {
            CommunicationPortsUpdate();
        }
        /// <summary>
        /// Port availability decides whether the communication controls are enabled. The list and
        /// the check mark are then refreshed from the presenter's current ports and selection.
        /// </summary>
        private void CommunicationPortsUpdate()
        {
            if (!InvokeCommunicationPortAvailbale())
            {
                this.DisableCommunicationControls();
            }
            else
            {
                this.EnableCommunicationControls();
            }
            UpdateCommuncationPortListView(InvokeCommunicationPortsGet(), InvokeCommunicationPortSelected());
            UpdateCommuncationPortSelectionView(InvokeCommunicationPortSelected());
        }
        /// <summary>
        /// Checks the menu item whose port has the same ConnectionString as the given port and
        /// clears the check on the other port items. Items without a CommunicationPortModel Tag are
        /// left as they are. The status bar then shows the given port's text.
        /// </summary>
        public void UpdateCommuncationPortSelectionView(CommunicationPortModel port)
        {
            foreach (ToolStripDropDownItem item in ToolStripMenuItem_Edit_Settings_COMPort.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    var menuItem = item as ToolStripMenuItem;
                    if (menuItem.Tag is CommunicationPortModel)
                    {
                        var itemPort = menuItem.Tag as CommunicationPortModel;
                        menuItem.Checked = itemPort.ConnectionString == port.ConnectionString;
                    }
                }
            }
            ToolStripStatusLabel_ComPort.Text = port.ToString();
        }
        #endregion
    }
}
