using System;
using System.Linq;
using System.Windows.Forms;
using BusinessLogic.Services.ComPort;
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
                Assert.True(Pump(() => screen.Visible, 10));
                Assert.True(Pump(() => !screen.Visible, 180));

                using (var ctx = app.Factory.Create())
                {
                    var second = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 2);
                    Assert.Equal(58.5, ctx.DayValueRepository.Find(v => v.Yield.Device.Address == 2 && v.TimeStamp == second).Single().Value, 3);
                    // Two inverters and the energy manager's four series (read at 101..104).
                    Assert.Equal(6, ctx.DayCurveRepository.Find(v => v.TimeStamp == DateTime.Today).Count());
                    Assert.Equal(9.75, ctx.DayValueRepository.Find(v => v.Yield.Device.Address == 101 && v.Yield.Type == 1 && v.TimeStamp == second).Single().Value, 3);
                }
                DateTime? clock = null;
                using (var communicator = new Communicator(ComPortSelection.Selected, null, 2)) { communicator.Address = 2; communicator.DateTime.Read(d => clock = d); }
                Assert.InRange((DateTime.Now - clock.Value).TotalSeconds, -60, 60);
                Assert.Contains(app.Shown, m => m.Contains("'#2 JalvalioGrid 10000'"));
                Assert.Null(typeof(JalvalioProgressScreenBase).GetField("OnAbort", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen));
                // The chart was redrawn from the stored day curves: both inverters and the plant (the energy
                // manager's series are ticked in the tree only while the Yield tab is shown).
                Assert.Equal(3, app.Get<Steema.TeeChart.TChart>("Chart_Yield").Series.Count);
            }
        }

        [Fact]
        public void DayValuesAreListedWithTotalsAndLimitsFollowTheData()
        {
            using (var app = ScannedApp())
            {
                app.Root.Nodes.Cast<TreeNode>().Last().Checked = false;
                using (var ctx = app.Factory.Create())
                {
                    foreach (var device in ctx.DeviceRepository.Find(d => d.IsInverter).ToList())
                    {
                        var yield = new YieldModel { Type = 0, TimeStamp = DateTime.Today, DeviceId = device.Id };
                        yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 1), Value = device.Address });
                        yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 2), Value = 10 * device.Address });
                        ctx.YieldRepository.Add(yield);
                    }
                    ctx.SaveChanges();
                }
                app.Get<TabControl>("TabControl_YieldViewMode").SelectedIndex = 1;
                app.Call("Mainform_YieldInit");
                app.Get<ComboBox>("ComboBox_Yield_Notation").SelectedIndex = 1;
                var min = app.Get<JalvalioDateTimeSelector>("DateTimeSelecto_Yield_Min");
                Pump(() => min.Granularity == JalvalioDateTimeSelector.DateTimeGranularitry.Month, 10);
                Assert.Equal(JalvalioDateTimeSelector.DateTimeGranularitry.Month, min.Granularity);
                Assert.Equal(new[] { new DateTime(2021, 3, 1), new DateTime(2021, 3, 2) }, new[] { min.MinDate, min.MaxDate });

                var grid = app.Get<DataGridView>("DataGridView_Yield");
                Assert.True(Pump(() => grid.RowCount == 3 && grid.Rows[2].Cells[3].Value != null, 20));
                // Rows 1 and 2 March, then the totals row: inverter 1, inverter 2, plant sum.
                var total = grid.Rows[2].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => double.Parse((string)c.Value)).ToArray();
                Assert.Equal(new[] { 11.0, 22.0, 33.0 }, total);
                Assert.Equal(2, Convert.ToDouble(grid.Rows[0].Cells[2].Value));
            }
        }
    }
}
