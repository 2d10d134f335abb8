/*
 * Runs the main window's yield jobs against the scanned devices and checks the database through
 * app.Factory. The cases are a receive that stores values and sets the device clock, a send
 * followed by a receive into a second project that must read the sent values back, and the yield
 * list's date limits and totals rows. Each test owns one JobsApp, disposed at the end. Background
 * work is awaited with Pump, which runs the message loop until a condition holds or its timeout
 * passes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BusinessLogic.Services.ComPort;
using contracts.contracts.solarproject;
using contracts.datacontracts.models;
using Jalvalio.ControlLibrary;
using Jalvalio.InverterCommunication;
using Xunit;

namespace View.Tests
{
    public class YieldJobsTests
    {
        /// <summary>Scans, then answers every question with Yes/OK.</summary>
        static JobsApp ScannedApp()
        {
            var app = new JobsApp();
            app.Scan();
            app.Answer = JalvalioDialogResult.Ok_Yes;
            return app;
        }

        /// <summary>
        /// Each idle round processes window messages and sleeps 10 ms. done is checked once more
        /// after the loop, so a condition met at the deadline still counts.
        /// </summary>
        static bool Pump(Func<bool> done, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return done();
        }

        [Fact]
        public void ReceiveStoresTheYieldsOfAllDevicesSetsTheClockAndLeavesNoAbortHandler()
        {
            using (var app = ScannedApp())
            {
                var screen = app.Get<JalvalioProgressScreenBase>("progressScreen");
                app.Call("Button_YieldReceiveFromInverters_Click", null, EventArgs.Empty);
                // First waits up to 10 s for the job to show its screen; waiting only for it to
                // close could pass before the job starts.
                Assert.True(Pump(() => screen.Visible, 10));
                Assert.True(Pump(() => !screen.Visible, 180));

                using (var ctx = app.Factory.Create())
                {
                    // The second day of the current month, compared with a tolerance of three
                    // decimals below.
                    var second = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 2);
                    Assert.Equal(58.5, ctx.DayValueRepository.Find(v => v.Yield.Device.Address == 2 && v.TimeStamp == second).Single().Value, 3);
                    // Two inverters and the energy manager's four series (read at 101..104).
                    Assert.Equal(6, ctx.DayCurveRepository.Find(v => v.TimeStamp == DateTime.Today).Count());
                    // The same day for the energy manager's series stored at address 101 with
                    // yield type 1.
                    Assert.Equal(9.75, ctx.DayValueRepository.Find(v => v.Yield.Device.Address == 101 && v.Yield.Type == 1 && v.TimeStamp == second).Single().Value, 3);
                }
                DateTime? clock = null;
                // The clock is read back from device 2 over the selected port with a separate
                // Communicator; the check allows 60 s either way.
                using (var communicator = new Communicator(ComPortSelection.Selected, null, 2)) { communicator.Address = 2; communicator.DateTime.Read(d => clock = d); }
                Assert.InRange((DateTime.Now - clock.Value).TotalSeconds, -60, 60);
                Assert.Contains(app.Shown, m => m.Contains("'#2 JalvalioGrid 10000'"));
                // The private OnAbort field is null once the job ends, so no abort handler is left
                // attached.
                Assert.Null(typeof(JalvalioProgressScreenBase).GetField("OnAbort", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen));
                // The chart was redrawn from the stored day curves: both inverters and the plant (the energy
                // manager's series are ticked in the tree only while the Yield tab is shown).
                Assert.Equal(3, app.Get<Steema.TeeChart.TChart>("Chart_Yield").Series.Count);
            }
        }

        [Fact]
        public void SentYieldsAreWhatAReceiveIntoAnotherProjectGetsBack()
        {
            using (var app = ScannedApp())
            {
                var screen = app.Get<JalvalioProgressScreenBase>("progressScreen");
                // A run needs the screen to appear within 10 s and close within 180 s.
                Func<string, bool> run = handler => { app.Call(handler, null, EventArgs.Empty); return Pump(() => screen.Visible, 10) && Pump(() => !screen.Visible, 180); };
                // The third day of the current month and 1 March of the current year.
                var day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 3);
                var march = new DateTime(DateTime.Today.Year, 3, 1);
                // Day value, month value and total of inverter #1 (24.75, 285.5 and 11353 in the data file).
                Func<int, double[]> stored = project =>
                {
                    using (var ctx = app.Factory.Create())
                        return new[] { ctx.DayValueRepository.Find(v => v.Yield.Device.SolarProjectId == project && v.Yield.Device.Address == 1 && v.TimeStamp == day).Single().Value,
                                       ctx.MonthValueRepository.Find(v => v.Yield.Device.SolarProjectId == project && v.Yield.Device.Address == 1 && v.TimeStamp == march).Single().Value,
                                       ctx.YieldRepository.Find(y => y.Device.SolarProjectId == project && y.Device.Address == 1).Single().Total };
                };

                // Only inverter #1 is ticked in the tree (it keeps the transfers short).
                Action onlyFirst = () => app.Root.Nodes[1].Checked = app.Root.Nodes[2].Checked = false;
                int a = app.ProjectId;
                onlyFirst();
                Assert.True(run("Button_YieldReceiveFromInverters_Click"));
                Assert.Equal(new[] { 24.75, 285.5, 11353 }, stored(a));
                // These lookups need no project filter because only project a exists at this
                // point.
                using (var ctx = app.Factory.Create())
                {
                    ctx.DayValueRepository.Find(v => v.Yield.Device.Address == 1 && v.TimeStamp == day).Single().Value = 77.25;
                    ctx.MonthValueRepository.Find(v => v.Yield.Device.Address == 1 && v.TimeStamp == march).Single().Value = 321.5;
                    ctx.YieldRepository.Find(y => y.Device.Address == 1).Single().Total = 12345.5;
                    ctx.SaveChanges();
                }
                // The send writes the edited values to inverter #1.
                Assert.True(run("Button_YieldSendToInverters_Click"));

                // A new project becomes the selected one; it is scanned (its port dialog is
                // cancelled), and its receive reads back what the send wrote.
                app.Projects.SolarProjectSave(new SolarProjectEditViewModel { Name = "Barn", Owner = "" });
                // The root node shows the new project once it has become the selected one.
                Assert.True(app.Pump(() => app.Root.Text == "Barn"));
                // The new project is the only one whose id differs from a.
                int b = app.Projects.SolarProjectGetAll().Single(p => p.Id != a).Id;
                app.Scan(b);
                // Three nodes means the scan found both inverters and the energy manager again.
                Assert.True(app.Pump(() => app.Root.Nodes.Count == 3));
                onlyFirst();
                Assert.True(run("Button_YieldReceiveFromInverters_Click"));
                // Reading back the edited values shows the send reached the device.
                Assert.Equal(new[] { 77.25, 321.5, 12345.5 }, stored(b));
            }
        }

        [Fact]
        public void DayValuesAreListedWithTotalsAndLimitsFollowTheData()
        {
            using (var app = ScannedApp())
            {
                // The last node, the energy manager, is unticked for the first part.
                app.Root.Nodes.Cast<TreeNode>().Last().Checked = false;
                using (var ctx = app.Factory.Create())
                {
                    // ToList ends the query before Add. Inverter 1 gets 1 and 10, inverter 2 gets
                    // 2 and 20.
                    foreach (var device in ctx.DeviceRepository.Find(d => d.IsInverter).ToList())
                    {
                        var yield = new YieldModel { Type = 0, TimeStamp = DateTime.Today, DeviceId = device.Id };
                        yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 1), Value = device.Address });
                        yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 2), Value = 10 * device.Address });
                        ctx.YieldRepository.Add(yield);
                    }
                    // The energy manager's produced (1 + 2) and consumed (4 + 8) day values.
                    var energyManager = ctx.DeviceRepository.Find(d => !d.IsInverter).Single();
                    for (int type = 0; type <= 1; type++)
                    {
                        var yield = new YieldModel { Type = type, TimeStamp = DateTime.Today, DeviceId = energyManager.Id };
                        yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 1), Value = 1 + 3 * type });
                        yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 2), Value = 2 + 6 * type });
                        ctx.YieldRepository.Add(yield);
                    }
                    ctx.SaveChanges();
                }
                // Switches to the second view mode and reinitialises the yield view before
                // choosing the notation.
                app.Get<TabControl>("TabControl_YieldViewMode").SelectedIndex = 1;
                app.Call("Mainform_YieldInit");
                app.Get<ComboBox>("ComboBox_Yield_Notation").SelectedIndex = 1;
                var min = app.Get<JalvalioDateTimeSelector>("DateTimeSelecto_Yield_Min");
                // The selector limits follow the data's first and last day, 1 and 2 March.
                Pump(() => min.Granularity == JalvalioDateTimeSelector.DateTimeGranularitry.Month, 10);
                Assert.Equal(JalvalioDateTimeSelector.DateTimeGranularitry.Month, min.Granularity);
                Assert.Equal(new[] { new DateTime(2021, 3, 1), new DateTime(2021, 3, 2) }, new[] { min.MinDate, min.MaxDate });

                var grid = app.Get<DataGridView>("DataGridView_Yield");
                // Two day rows plus the totals row; the wait ends only once the totals cell is
                // filled.
                Assert.True(Pump(() => grid.RowCount == 3 && grid.Rows[2].Cells[3].Value != null, 20));
                // Rows 1 and 2 March, then the totals row: inverter 1, inverter 2, plant sum.
                var total = grid.Rows[2].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => double.Parse((string)c.Value)).ToArray();
                // For example, 1 + 10 = 11 and 2 + 20 = 22, and the plant sum 33 adds both.
                Assert.Equal(new[] { 11.0, 22.0, 33.0 }, total);
                // Column 2 of the 1 March row is inverter 2's value, 2.
                Assert.Equal(2, Convert.ToDouble(grid.Rows[0].Cells[2].Value));

                // On the Yield tab the energy manager's series are in the tree. With the plant
                // unticked and only the energy manager ticked there is no plant column, and the
                // totals row holds the consumed and produced sums.
                var tabs = app.Get<TabControl>("TabControl_MainForm");
                tabs.SelectedTab = app.Get<TabPage>("TabPage_Yield");
                // The tab-change handler is called by name after the tab is selected.
                app.Call("TabControl_MainForm_SelectedIndexChanged", tabs, EventArgs.Empty);
                app.Root.Checked = false;
                // Each tick redraws; the redraws of the unticked tree end first.
                Pump(() => false, 3);
                app.Root.Nodes.Cast<TreeNode>().Last().Checked = true;
                // Three columns: the date column plus consumed and produced; one row, the totals.
                Assert.True(Pump(() => grid.ColumnCount == 3 && grid.RowCount == 1 && grid.Rows[0].Cells[2].Value != null, 20));
                // Consumed 4 + 8 = 12, produced 1 + 2 = 3.
                Assert.Equal(new[] { 12.0, 3.0 }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => double.Parse((string)c.Value)).ToArray());
            }
        }
    }
}
