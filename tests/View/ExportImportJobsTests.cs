/*
 * Round-trip tests for the export and import jobs, run through a JobsApp window over a temporary
 * database. AppWithYields scans the sample bus and gives every inverter one day value and one
 * error message. Three tests then read that data back: the database export, the import of that
 * export under two version tags, and the yield CSV export. Each job is started through a private
 * view event or method and awaited with Pump, which must return true before its timeout for the
 * test to pass. Imported finds the results by the name suffix the import gives its projects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using Xunit;

namespace View.Tests
{
    public class ExportImportJobsTests
    {
        /// <summary>
        /// Each call makes a fresh directory named by a 32-digit hex GUID and returns a path inside
        /// it without creating the file, so a File.Exists wait only turns true once the job has
        /// written its output.
        /// </summary>
        static string TempFile(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>A scanned project whose inverters hold one day value and an error message each.</summary>
        static JobsApp AppWithYields()
        {
            var app = new JobsApp();
            // Program.Main sets the version the export writes.
            BusinessLogic.SoftwareConfiguration.AppVersion = typeof(UserServiceSoftware.View.MainForm).Assembly.GetName().Version;
            app.Scan();
            using (var ctx = app.Factory.Create())
            {
                // ToList reads the inverters in full before the loop adds rows to the same
                // context. The day value is 1.5 times the bus address, so the inverter at address
                // 2 gets 3.0, which the tests below look for.
                foreach (var device in ctx.DeviceRepository.Find(d => d.IsInverter).ToList())
                {
                    var yield = new YieldModel { Type = 0, TimeStamp = DateTime.Today, DeviceId = device.Id };
                    yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2021, 3, 2), Value = 1.5 * device.Address });
                    ctx.YieldRepository.Add(yield);
                    ctx.ErrorMessageRepository.Add(new ErrorMessageModel { DeviceId = device.Id, Text = "Grid fault", TimeStampStart = new DateTime(2021, 3, 2), TimeStampEnd = new DateTime(2021, 3, 2) });
                }
                // The project editor stores empty text boxes as "" (the export writes every field).
                var project = ctx.SolarProjectRepository.Find(p => p.Id == app.ProjectId).Single();
                project.PanelType = project.Pitch = project.Alignment = project.City = project.ZipCode = project.Street = project.StreetNumber = project.PanelCount = project.TotalPower = "";
                // One SaveChanges writes the yields, the error messages and the emptied project
                // fields together.
                ctx.SaveChanges();
            }
            return app;
        }

        /// <summary>
        /// Opens its own context on each call, so a Pump condition that calls it sees rows written
        /// since the last check.
        /// </summary>
        static List<SolarProjectModel> Imported(JobsApp app)
        {
            using (var ctx = app.Factory.Create())
                return ctx.SolarProjectRepository.Find(p => p.Name.EndsWith(" [imported]")).ToList();
        }

        [Theory]
        [InlineData("4.0")]
        [InlineData("3.0")]
        public void ExportedDatabaseIsImportedBackIntoTheTree(string version)
        {
            using (var app = AppWithYields())
            {
                string file = TempFile("all.udb");
                app.Raise("ExportDatabase", file, new List<int> { app.ProjectId });
                Assert.True(app.Pump(() => File.Exists(file) && !app.Get<Form>("progressScreen").Visible));
                // For "4.0" the replace changes nothing, so the same test covers the current
                // version tag and an older one.
                File.WriteAllText(file, File.ReadAllText(file).Replace("<Version>4.0</Version>", "<Version>" + version + "</Version>"));

                // A good import ends by opening the project selector; wait for it so that nothing is left for the next test.
                bool selectorShown = false;
                app.Get<Form>("solarProjectSelector").VisibleChanged += (s, e) => selectorShown = true;
                app.Raise("ImportDatabase", file);
                Assert.True(app.Pump(() => selectorShown && Imported(app).Any() && !app.Get<Form>("progressScreen").Visible));
                using (var ctx = app.Factory.Create())
                {
                    int id = Imported(app).Single().Id;
                    var device = ctx.DeviceRepository.Find(d => d.SolarProjectId == id && d.Address == 2).Single();
                    // Address 2 must come back with its value of 1.5 × 2 = 3.0 and its message,
                    // and the imported project must hold the three scanned devices.
                    Assert.Equal(3.0, ctx.DayValueRepository.Find(v => v.Yield.DeviceId == device.Id).Single().Value);
                    Assert.Equal("Grid fault", ctx.ErrorMessageRepository.Find(m => m.DeviceId == device.Id).Single().Text);
                    Assert.Equal(3, ctx.DeviceRepository.Find(d => d.SolarProjectId == id).Count());
                }
            }
        }

        [Fact]
        public void UnknownVersionIsRefusedWithOneMessage()
        {
            using (var app = new JobsApp())
            {
                // A set counts each modal form once, so a box that stays open across several 20 ms
                // ticks is not counted twice.
                var boxes = new HashSet<Form>();
                var watch = new Timer { Interval = 20 };
                watch.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => boxes.Add(f));
                watch.Start();
                string file = TempFile("new.udb");
                File.WriteAllText(file, "<ProjectRepository><Version>9.1</Version><Project Name=\"X\" /></ProjectRepository>");
                app.Raise("ImportDatabase", file);
                var end = DateTime.Now.AddSeconds(5);
                // The condition is time alone, so messages are pumped for the full five seconds
                // and a second box shown late in the import would still be caught.
                app.Pump(() => DateTime.Now > end);
                watch.Stop();
                Assert.Single(boxes);
                Assert.Empty(Imported(app));
                Assert.False(app.Get<Form>("progressScreen").Visible);
            }
        }

        [Fact]
        public void YieldCsvExportWritesTheSelectedDevices()
        {
            using (var app = AppWithYields())
            {
                // Unchecking the first device node leaves it out of GetSelectedDeviceAddresses;
                // the assertions then expect only the device at address 2 in the file.
                app.Root.Nodes[0].Checked = false;
                string file = TempFile("yield.csv");
                app.Call("Invoke_ExportYieldCsv", file, app.ProjectId, app.Call("GetSelectedDeviceAddresses"), ExportServiceMode.DayValues);
                Assert.True(app.Pump(() => File.Exists(file) && !app.Get<Form>("progressScreen").Visible));
                var lines = File.ReadAllLines(file);
                Assert.Single(lines, l => l.StartsWith("Device: "));
                Assert.Contains("Device: #2 ", lines.Single(l => l.StartsWith("Device: ")));
                // 3.0 is concatenated using the current culture's formatting, giving "02.03.2021;
                // 3", which is the day value of address 2.
                Assert.Equal("02.03.2021; " + 3.0, lines.Last());
            }
        }
    }
}
