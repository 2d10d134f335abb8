/*
 * Tests that the window keeps the right state after a change made elsewhere. The yield table must
 * follow the project the tree shows first, and leaving the bootloader tab after a scan must record
 * the newly chosen tab. Both run on JobsApp and call the form's private handlers by reflection
 * where a user would click.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using contracts.contracts.solarproject;
using contracts.datacontracts.models;
using Xunit;

namespace View.Tests
{
    public class ViewSlipsTests
    {
        [Fact]
        public void YieldTableShowsTheNewlySavedProjectNotTheOldOne()
        {
            using (var app = new JobsApp())
            {
                app.Scan();
                using (var ctx = app.Factory.Create())
                {
                    // One day value of 7 for the first inverter gives the scanned project a row
                    // that the table can show.
                    var yield = new YieldModel { Type = 0, TimeStamp = DateTime.Today, DeviceId = ctx.DeviceRepository.Find(d => d.IsInverter).First().Id };
                    yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 1), Value = 7 });
                    ctx.YieldRepository.Add(yield);
                    ctx.SaveChanges();
                }
                app.Get<TabControl>("TabControl_YieldViewMode").SelectedIndex = 1;
                app.Call("Mainform_YieldInit");
                app.Get<ComboBox>("ComboBox_Yield_Notation").SelectedIndex = 1;
                var grid = app.Get<DataGridView>("DataGridView_Yield");
                // Under the notation at index 1 the value appears as "7.0000", which is compared
                // with the cell's value as a string.
                Func<bool> roofShown = () => grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => "7.0000".Equals(c.Value)));
                Assert.True(app.Pump(roofShown));
                // Once the new, empty project is shown and the yield tab is entered again, no cell
                // may still show the old value.
                app.Projects.SolarProjectSave(new SolarProjectEditViewModel { Name = "Barn", Owner = "" });
                app.Pump(() => app.Root.Text == "Barn");
                app.Call("TabPage_Yield_Entered", null, EventArgs.Empty);
                Assert.True(app.Pump(() => !roofShown()));
            }
        }

        [Fact]
        public void LeavingTheBootloaderTabAfterAScanThatAddedDevicesWorks()
        {
            using (var app = new JobsApp())
            {
                var tabs = app.Get<TabControl>("TabControl_MainForm");
                tabs.SelectedTab = app.Get<TabPage>("TabPage_Bootloader");
                // The handler is called directly so that it runs after each switch, whether or not
                // the form raised it.
                app.Call("TabControl_MainForm_SelectedIndexChanged", null, EventArgs.Empty);
                app.Scan();
                tabs.SelectedTab = app.Get<TabPage>("TabPage_Information");
                app.Call("TabControl_MainForm_SelectedIndexChanged", null, EventArgs.Empty);
                // lastSelectedTab is a private string field holding the selected tab page's name.
                Assert.Equal("TabPage_Information", app.Get<string>("lastSelectedTab"));
            }
        }
    }
}
