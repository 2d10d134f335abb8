/*
 * Test harness and tests that run the real MainForm with all its presenters against a fresh
 * temporary database. JobsApp builds the services and presenters, then reaches private members of
 * the form by reflection: Raise fires a view event as the form would, Call runs a handler or
 * method, and Get reads a control or field. Work queued on the UI task scheduler runs only while
 * Pump processes messages, and a timer closes any modal box with the answer set in Answer. The
 * tests drive the port choice, project editing and deletion, device scanning, colour saving and
 * measurement through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusinessLogic;
using BusinessLogic.Services.ComPort;
using BusinessLogic.Services.Devices;
using BusinessLogic.Services.InvertersFind;
using BusinessLogic.Services.Measurement;
using BusinessLogic.Services.SolarProject;
using contracts.contracts.inverter;
using contracts.contracts.solarproject;
using contracts.datacontracts.models.common;
using DatabaseLayer.repositories;
using Jalvalio.ControlLibrary;
using UserServiceSoftware.Presenter;
using UserServiceSoftware.View;
using Xunit;

namespace View.Tests
{
    /// <summary>MainForm with the 12 presenters joined as Program.cs joins them, over a temp database.</summary>
    sealed class JobsApp : IDisposable
    {
        public readonly MainForm Form;
        public readonly RepositoryContextFactory Factory;
        public readonly SolarProjectService Projects;
        public readonly InvertersFindService Finder;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it only fires while messages are
        /// pumped.
        /// </summary>
        readonly Timer answer = new Timer { Interval = 100 };
        /// <summary>
        /// Stored in each closed box's Tag. The default answers No, so questions are declined
        /// unless a test sets another result.
        /// </summary>
        public object Answer = JalvalioDialogResult.Cancel_Abort_No;
        /// <summary>
        /// One entry per closed box: the texts of its controls joined with "|".
        /// </summary>
        public readonly List<string> Shown = new List<string>();

        /// <summary>
        /// Depth first: each child is followed by its own descendants, and c itself is left out. A
        /// form holding a panel with a button yields the panel, then the button.
        /// </summary>
        public static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(i => new[] { i }.Concat(Descendants(i)));
        }

        public JobsApp()
        {
            var dir = Path.Combine(Path.GetTempPath(), "jobs" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Each instance gets its own database file in a new directory, so tests share no rows.
            Factory = new RepositoryContextFactory("Data Source=" + Path.Combine(dir, "Database.sdf") + ";Persist Security Info=False");
            Projects = new SolarProjectService(Factory);
            // A TaskScheduler taken from the current synchronization context throws while the
            // thread has none, and the Windows Forms context is installed only once the first
            // control is created. Until MainForm exists, the default scheduler is used.
            SoftwareConfiguration.UiTaskScheduler = TaskScheduler.Default;
            Projects.SolarProjectSave(new SolarProjectEditViewModel { Name = "Roof", Owner = "" });
            // MainForm reads the file beside Application.ExecutablePath (the test runner); the first call wins.
            contracts.datacontracts.models.common.CountryCodeLookup.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CountryCodeDescription.xml"));
            Form = new MainForm();
            // From here, work queued on SoftwareConfiguration.UiTaskScheduler runs on this thread,
            // and only while messages are pumped.
            SoftwareConfiguration.UiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            new CommunicationPortPresenter(new ComPortService(), Form);
            // The finder is kept so that Scan can wait on its finished event.
            new InvertersFindPresenter(Finder = new InvertersFindService(Factory), Form);
            new SolarProjectPresenter(Projects, Form);
            new DevicePresenter(new DevicesService(Factory), Form);
            new MeasurementPresenter(new MeasurementService(Factory), Form);
            new BootloadingPresenter(new BusinessLogic.Services.Bootloading.BootloadingService(), Form);
            new YieldRS485Presenter(new BusinessLogic.Services.YieldRS485.YieldRS485Service(Factory), Form);
            new YieldDataPresenter(new BusinessLogic.Services.YieldData.YieldDataService(Factory), Form);
            new ExportImportPresenter(new BusinessLogic.Services.ExportImport.ExportImportService(Factory), Form);
            new CountryCodePresenter(new BusinessLogic.Services.CountryCode.CountryCodeService(Factory), Form);
            new ErrorLogPresenter(new BusinessLogic.Services.ErrorLog.ErrorLogService(Factory), Form);
            new EnergyManagerPresenter(new BusinessLogic.Services.EnergyManager.EnergyManagerService(Factory), Form);
            // Passed as sender and event arguments to match an event handler's signature.
            Call("DoInitialisationWork", null, EventArgs.Empty);
            // Yes/No questions and message boxes are recorded and answered with Answer ("No") by closing them.
            answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { Shown.Add(string.Join("|", Descendants(f).Select(c => c.Text))); f.Tag = Answer; f.Close(); });
            answer.Start();
        }

        public object Call(string name, params object[] args)
        {
            // Finds an instance method of any visibility by name and returns its result, or null
            // for a void method. An overloaded name makes GetMethod throw, and a missing one gives
            // a NullReferenceException.
            return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
        }

        /// <summary>
        /// Reads the delegate behind a field-like event and invokes it, so every subscribed handler
        /// runs synchronously on this thread. With no subscriber the field is null and the call
        /// throws.
        /// </summary>
        public void Raise(string viewEvent, params object[] args)
        {
            ((Delegate)typeof(MainForm).GetField(viewEvent, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form)).DynamicInvoke(args);
        }

        /// <summary>
        /// Returns null when the field does not hold a T; this also reads plain fields such as
        /// strings.
        /// </summary>
        public T Get<T>(string field) where T : class
        {
            return typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form) as T;
        }

        /// <summary>Pumps messages until the condition holds (or 20 s pass).</summary>
        public bool Pump(Func<bool> done)
        {
            // The condition is checked before each pass and once more at the end, so the result is
            // false only when it still fails after 20 seconds. Callers that ignore the result
            // carry on regardless.
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return done();
        }

        /// <summary>
        /// Queried on each read, so after a delete it names whichever project the service now lists
        /// first.
        /// </summary>
        public int ProjectId { get { return Projects.SolarProjectGetAll().First().Id; } }
        /// <summary>
        /// First node of the project tree; tests compare its text to see which project the tree
        /// puts on top.
        /// </summary>
        public TreeNode Root { get { return Get<TreeView>("ProjectTreeView").Nodes[0]; } }

        /// <summary>Scans as the window does after the port dialog's OK: the view event InvertersFind (for the first project unless another is named); waits for the scan's end.</summary>
        public void Scan(int? projectId = null)
        {
            var finished = false;
            Action<InvertersFindFinishedState> done = s => finished = true;
            // Subscribing before the event is raised also catches a finish that happens during
            // Raise, and removing the handler afterwards leaves none behind for later scans.
            Finder.InvertersFindFinished += done;
            Raise("InvertersFind", projectId ?? ProjectId);
            // A scan that does not finish within Pump's 20 seconds returns here unnoticed, and the
            // test then fails on its assertions.
            Pump(() => finished);
            Finder.InvertersFindFinished -= done;
        }

        public void Dispose()
        {
            // The timer is disposed first so that it stops before the form does.
            answer.Dispose();
            Form.Dispose();
        }
    }

    public class ProjectJobsTests
    {
        static bool MeasurementBoxes(JobsApp app, int count)
        {
            // True when the measurement panel holds exactly count controls.
            return app.Get<FlowLayoutPanel>("FlowLayoutPanel_MeasurementValues").Controls.Count == count;
        }

        [Fact]
        public void ComPortChoiceIsSavedShownAndEnablesCommunication()
        {
            using (var app = new JobsApp())
            {
                // First throws when no port is listed, so this test needs at least one port on the
                // machine.
                var port = new ComPortService().ComPortGetList().First().ConnectionString;
                app.Call("InvokeCommunicationPortSelect", port);
                var menu = app.Get<ToolStripMenuItem>("ToolStripMenuItem_Edit_Settings_COMPort");
                // The checked menu item must start with the chosen connection string, and a new
                // ComPortService must read the same choice back.
                Assert.Contains(menu.DropDownItems.Cast<ToolStripMenuItem>(), i => i.Checked && i.Text.StartsWith(port));
                Assert.Equal(port, new ComPortService().ComPortGetSelected().ConnectionString);
                Assert.True(app.Get<Button>("Button_MessurementRefresh").Enabled);
            }
        }

        [Fact]
        public void SavedPortNotAvailableFallsBackToAListedPort()
        {
            using (var app = new JobsApp())
            {
                // The outcome depends on the machine's ports, so the expectations are derived from
                // the list. With ports, the first listed one is shown and communication is
                // enabled; without any, the no-port text appears and the button is disabled.
                app.Call("InvokeCommunicationPortSelect", "/dev/ttyGone");
                var listed = new ComPortService().ComPortGetList().ToList();
                var status = app.Get<ToolStripStatusLabel>("ToolStripStatusLabel_ComPort").Text;
                Assert.Equal(listed.Any(), app.Get<Button>("Button_MessurementRefresh").Enabled);
                Assert.Equal(listed.Any() ? listed[0].ToString() : "No communication Port available!", status);
            }
        }

        [Fact]
        public void ProjectEditorFieldsAreStoredAndShownInTheTree()
        {
            using (var app = new JobsApp())
            {
                var project = app.Projects.SolarProjectGet(app.ProjectId);
                project.Owner = "Bob";
                project.City = "Bolzano";
                // The edit goes through the view event, as the editor's save does.
                // ShowUpdateSolarProject then redraws the tree, whose root shows the name followed
                // by the owner in parentheses.
                app.Raise("SolarProject_Save", project);
                app.Call("ShowUpdateSolarProject");
                Assert.Equal("Roof (Bob)", app.Root.Text);
                Assert.Equal("Bolzano", app.Projects.SolarProjectGet(app.ProjectId).City);
            }
        }

        [Fact]
        public void DeletingTheSelectedProjectSelectsTheNextOne()
        {
            using (var app = new JobsApp())
            {
                // Saved through the service rather than the view; the wait ends once the tree
                // shows the new project first.
                app.Projects.SolarProjectSave(new SolarProjectEditViewModel { Name = "Barn", Owner = "" });
                app.Pump(() => app.Root.Text == "Barn");
                var selected = typeof(MainForm).GetProperty("selectedProjectId", BindingFlags.Instance | BindingFlags.NonPublic);
                // selectedProjectId is a private property, read by reflection and passed as the
                // event's argument.
                app.Raise("SolarProject_Delete", selected.GetValue(app.Form));
                app.Pump(() => app.Root.Text == "Roof");
                Assert.Equal("Roof", app.Root.Text);
                // After the delete only the first project remains, so the selection must equal
                // ProjectId.
                Assert.Equal(app.ProjectId, selected.GetValue(app.Form));
            }
        }

        [Fact]
        public void ScanStoresTheSampleDevicesAndShowsThemInTreeAndInfoBoxes()
        {
            using (var app = new JobsApp())
            {
                app.Scan();
                // Virtual devices are left out. The sample bus answers at addresses 1, 2 and 101,
                // each with a tree node and an info box.
                var devices = new DevicesService(app.Factory).Devices_GetInfo(app.ProjectId).Where(d => !d.IsVirtual).ToList();
                Assert.Equal(new byte[] { 1, 2, 101 }, devices.Select(d => d.Address).OrderBy(a => a));
                Assert.Equal(3, app.Root.Nodes.Count);
                var boxes = app.Get<FlowLayoutPanel>("FlowLayoutPanel_Information").Controls.Cast<JalvalioInverterInfoBox>().ToList();
                Assert.Equal(3, boxes.Count);
                // Pairs the first listed device with the first box, so both lists must come in the
                // same order.
                Assert.Contains(devices[0].SerialNumber, boxes[0].TextBox_Info_Text);
                // The sample's inverters: 3600 W and 10000 W; the energy manager does not count.
                using (var context = app.Factory.Create())
                    Assert.Equal(3600 + 10000, context.SolarProjectRepository.Find(p => p.Id == app.ProjectId).Single().CalulatedTotalPower);
            }
        }

        [Fact]
        public void RescanAddsAnsweringDevicesAndDeletesMissingOnesOnYes()
        {
            using (var app = new JobsApp())
            {
                app.Scan();
                // The stand-in reads its bus once per process: the change is made on the project's side.
                using (var context = app.Factory.Create())
                {
                    // Before the rescan the project holds addresses 1, 7 and 101. The scan adds 2
                    // back because it answers and, with Answer set to Yes, removes 7 because it
                    // does not, leaving 1, 2 and 101.
                    context.DeviceRepository.Delete(context.DeviceRepository.Find(d => d.Address == 2).Single());
                    context.DeviceRepository.Add(new DeviceModel { SolarProjectId = app.ProjectId, Address = 7, IsInverter = true, Name = "Gone" });
                    context.SaveChanges();
                }
                app.Answer = JalvalioDialogResult.Yes;
                app.Scan();
                Assert.Equal(new byte[] { 1, 2, 101 }, new DevicesService(app.Factory).Devices_GetInfo(app.ProjectId).Where(d => !d.IsVirtual).Select(d => d.Address).OrderBy(a => a));
            }
        }

        [Fact]
        public void ColourEditorResultIsKept()
        {
            using (var app = new JobsApp())
            {
                app.Scan();
                var inverter = new DevicesService(app.Factory).Devices_GetInfo(app.ProjectId).First(d => d.IsInverter);
                // ToArgb compares only the packed colour value, whereas Color equality would also
                // compare how the colour was created.
                inverter.Color = System.Drawing.Color.FromArgb(255, 1, 2, 3);
                app.Call("Invoke_Devices_SaveSettings", new List<DeviceEditViewModel> { inverter });
                Assert.Equal(inverter.Color.ToArgb(), new DevicesService(app.Factory).Devices_GetInfo(app.ProjectId).Single(d => d.Id == inverter.Id).Color.ToArgb());
            }
        }

        [Fact]
        public void MeasurementShowsABoxPerSelectedInverter()
        {
            using (var app = new JobsApp())
            {
                app.Scan();
                app.Call("jalvalioButton_MessurementUpdate_Click", null, EventArgs.Empty);
                // Two boxes after a scan: one per inverter of the sample, with none for the energy
                // manager.
                Assert.True(app.Pump(() => MeasurementBoxes(app, 2)));
            }
        }

        [Fact]
        public void MeasurementWithoutDevicesShowsNoBoxes()
        {
            using (var app = new JobsApp())
            {
                app.Call("jalvalioButton_MessurementUpdate_Click", null, EventArgs.Empty);
                // With no devices there is nothing to await but the progress screen; the count is
                // checked once it hides, or after the timeout.
                app.Pump(() => !app.Get<Form>("progressScreen").Visible);
                Assert.True(MeasurementBoxes(app, 0));
            }
        }
    }
}
