/*
 * Drives MainForm's service jobs through JobsApp. Each test builds a scanned window, calls private
 * handlers by name, and pumps the message loop until a condition holds. It then checks grids, the
 * database through app.Factory, and the message-box texts recorded in app.Shown. Country-code,
 * error-log and energy-manager jobs run against the scanned devices #1 and #2. Bootloading opens
 * .img zip packages built here from .upd records. The language and about tests touch the
 * application settings and the registry. SoftwareConfiguration is static, so a handler sees
 * whatever edition was set just before it runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BusinessLogic;
using BusinessLogic.Services.Bootloading;
using BusinessLogic.Services.Bootloading.UpdCrc;
using contracts.contracts.energyManager;
using Ionic.Zip;
using Jalvalio.ControlLibrary;
using UserServiceSoftware;
using UserServiceSoftware.Language;
using UserServiceSoftware.View;
using Xunit;

namespace View.Tests
{
    /// <summary>Country code, error log, energy manager, bootloading, language and about, driven through MainForm over the bus stand-in.</summary>
    public class ServiceJobsTests : IDisposable
    {
        /// <summary>
        /// Window of the current test, released by Dispose; it stays null in tests that never call
        /// App.
        /// </summary>
        JobsApp app;

        /// <summary>A scanned window (service edition); each message box is recorded and answered with its first button (OK/Yes).</summary>
        JobsApp App()
        {
            SoftwareConfiguration.OemType = OemTypes.Jalvalio;
            SoftwareConfiguration.ProductType = ProductTypes.SP;
            SoftwareConfiguration.AppVersion = typeof(MainForm).Assembly.GetName().Version;
            app = new JobsApp();
            app.Scan();
            app.Answer = JalvalioDialogResult.Ok_Yes;
            app.Shown.Clear();
            return app;
        }

        public void Dispose()
        {
            if (app != null) app.Dispose();
        }

        /// <summary>
        /// Joins the chosen cells of each row with "|", for example columns 0 and 1 giving "#1|3 -
        /// CH"; a null cell becomes an empty piece.
        /// </summary>
        static string[] Rows(DataGridView grid, params int[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", columns.Select(c => r.Cells[c].Value))).ToArray();
        }

        void Click(string handler)
        {
            // Handlers receive a null sender, so they must not depend on it.
            app.Call(handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Waits until exactly count messages are recorded. Tests step the count up by one per job,
        /// so app.Shown[index] is read only after that job's message exists.
        /// </summary>
        bool Shown(int count)
        {
            return app.Pump(() => app.Shown.Count == count);
        }

        [Fact]
        public void CountryCodeIsReadWrittenAndDeletedPerDevice()
        {
            App();
            var codes = app.Get<DataGridView>("DataGridView_CountryCode");
            var settings = app.Get<DataGridView>("DataGridView_CountryCodeSettings");

            Click("Button_CountryCode_Read_Click");
            Assert.True(Shown(1));
            Assert.Contains(LanguageText.COUNTRYCODE_READSUCCESSULL, app.Shown[0]);
            // The code list is the one read from the device, one row per code.
            Assert.Equal(new[] { "0|DE|Germany (VDE-AR-N 4105)", "2|AT|Austria (TOR Erzeuger)", "3|CH|Switzerland (NA/EEA)", "6|NL|Netherlands (EN 50549-1)" }, Rows(codes, 0, 1, 2));

            codes.ClearSelection();
            // Row 2 holds code 3 (CH), which the write sends to both devices; the read after it
            // refreshes the settings grid.
            codes.Rows[2].Selected = true;
            Click("Button_CountryCode_Write_Click");
            Assert.True(Shown(2));
            Click("Button_CountryCode_Read_Click");
            Assert.True(Shown(3));
            Assert.Contains(LanguageText.COUNTRYCODE_WRITESUCCESSFULL, app.Shown[1]);
            Assert.Equal(new[] { "#1|3 - CH", "#2|3 - CH" }, Rows(settings, 0, 1));

            Click("Button_CountryCode_Delete_Click");
            Assert.True(Shown(4));
            Assert.Contains(LanguageText.COUNTRYCODE_DELETESUCCESSULL, app.Shown[3]);
            Assert.Equal(new[] { "#1|" + LanguageText.COUNTRYCODE_NOTSET, "#2|" + LanguageText.COUNTRYCODE_NOTSET }, Rows(settings, 0, 1));
        }

        [Fact]
        public void RefusedCodeIsReportedAndTheFactoryResetClearsTheRefusingDevice()
        {
            App();
            var settings = app.Get<DataGridView>("DataGridView_CountryCodeSettings");
            Click("Button_CountryCode_Read_Click");
            Assert.True(Shown(1));

            // 7 (GB) is in the list of #1 only: #2 refuses it
            app.Call("InvokeCounrtyCodeStartWrite", app.ProjectId, new byte[] { 1, 2 }, 7);
            Assert.True(Shown(2));
            Assert.Contains(LanguageText.COUNTRYCODE_WRITENOTSUCCESSFULL, app.Shown[1]);
            Assert.Equal("#1|7 - GB", Rows(settings, 0, 1)[0]);
            Assert.NotEqual("#2|7 - GB", Rows(settings, 0, 1)[1]);

            // The reset clears only the refusing device #2; #1 keeps the code it accepted.
            app.Call("InvokeCountryCodePerformFactoryReset");
            Assert.True(Shown(3));
            Assert.Contains(LanguageText.COUNTRYCODE_FACTORYRESETSUCCESSULL, app.Shown[2]);
            Assert.Equal(new[] { "#1|7 - GB", "#2|" + LanguageText.COUNTRYCODE_NOTSET }, Rows(settings, 0, 1));
        }

        [Fact]
        public void DeleteOnADeviceThatDoesNotAnswerOffersAFactoryResetThatFails()
        {
            App();
            // Device 9 does not answer. The failed delete is the first message, the offered reset
            // is accepted by the Yes answer, and its failure is the second message.
            app.Call("InvokeCounrtyCodeStartDelete", app.ProjectId, new byte[] { 1, 9 });
            Assert.True(Shown(2));
            Assert.Contains(LanguageText.ERROR_COUNTRYCODE_DELETION_NOT_SUCCESSFULL_MESSAGE, app.Shown[0]);
            Assert.Contains(LanguageText.COUNTRYCODE_FACTORYRESETNOTSUCCESSULL, app.Shown[1]);
        }

        [Fact]
        public void ErrorLogIsReadAsTheProductTypeSaysAndDeletedInTheDatabaseAndOnTheDevice()
        {
            App();
            var grid = app.Get<DataGridView>("DataGridView_Errors");
            var screen = app.Get<Form>("progressScreen");
            // A fresh context per call sees what the background jobs have saved.
            Func<int> stored = () => { using (var ctx = app.Factory.Create()) return ctx.ErrorMessageRepository.Find(m => true).Count(); };
            // A run counts as finished only when the grid has the expected rows and the progress
            // screen has closed.
            Func<string, int, bool> run = (handler, rows) => { Click(handler); return app.Pump(() => grid.Rows.Count == rows && !screen.Visible); };

            // user edition: the error buffer (no end time, the device's count)
            SoftwareConfiguration.ProductType = ProductTypes.OV;
            // The edition is read when the button is clicked, so switching ProductType between
            // runs changes which log is read.
            Assert.True(run("Button_ErrorLog_Read_Click", 4));
            Assert.All(Rows(grid, 4), end => Assert.Equal("not supported", end));
            Assert.Contains("4", Rows(grid, 6));
            // In the user edition, delete empties both the grid and the database.
            Assert.True(run("Button_ErrorLog_Delete_Click", 0));
            Assert.Equal(0, stored());

            // service edition: the device's extended log with its own texts
            SoftwareConfiguration.ProductType = ProductTypes.SP;
            Assert.True(run("Button_ErrorLog_Read_Click", 5));
            Assert.Equal(5, stored());
            Assert.Contains("#1 JalvalioGrid 3600|ENS Voltage Too High L1|2024-05-28 13:44:55|4", Rows(grid, 0, 2, 4, 6));
            // Deleting completely empties grid and database. The read afterwards gets the device's
            // five entries back with state "Deleted" in column 5.
            Assert.True(run("Button_ErrorLog_DeleteCompletly_Click", 0));
            Assert.Equal(0, stored());
            Assert.True(run("Button_ErrorLog_Read_Click", 5));
            Assert.All(Rows(grid, 5), state => Assert.Equal("Deleted", state));
        }

        [Fact]
        public void EnergyManagerModeWrittenToAddress101ComesBackFromTheDevice()
        {
            App();
            var screen = app.Get<Form>("progressScreen");
            var relais = app.Get<RadioButton>("RadioButton_EnergyManagerMode_RelaisControl");
            Func<string, bool> run = handler =>
            {
                Click(handler);
                // Waiting at least 2.5 seconds keeps the check from passing before the progress
                // screen has even appeared.
                var settled = DateTime.Now.AddSeconds(2.5);
                return app.Pump(() => DateTime.Now > settled && !screen.Visible);
            };

            Assert.True(run("SEMButtonReceive_Click"));
            // The first receive fills the model, including 1000 S0 pulses per kWh.
            Assert.Equal(1000, app.Get<EnergyManagerViewEditModel>("energyManagerModel").S0PulsesPerkWh);
            app.Get<RadioButton>("RadioButton_EnergyManagerMode_ForewardRippleInformation").Checked = true;
            relais.Checked = true;
            Assert.True(run("SEMButtonSend_Click"));
            // Choosing PowerManagement without sending, then receiving, shows that the received
            // mode overrides the unsent choice.
            app.Get<RadioButton>("RadioButton_EnergyManagerMode_PowerManagement").Checked = true;
            Assert.True(run("SEMButtonReceive_Click"));

            // None of the three runs shows a message.
            Assert.Empty(app.Shown);
            Assert.True(relais.Checked);
            Assert.Equal(EnergyManagerMode.RelaisControl, app.Get<EnergyManagerViewEditModel>("energyManagerModel").Mode);
            // The content area holds the control for the received relay-control mode.
            Assert.IsType<UserServiceSoftware.View.EnergyManager.SEM_RelaisControlControl>(app.Get<Control>("GroupBox_EnergyManager_Content").Controls[0]);

            // Without stored settings there is nothing to send; they can still be received.
            using (var ctx = app.Factory.Create())
            {
                // Single expects exactly one stored energy manager record.
                ctx.EnergyManagerDataRepository.Delete(ctx.EnergyManagerDataRepository.Find(e => true).Single());
                ctx.SaveChanges();
            }
            // Updating the view re-reads the database, which now has no record, so only Send is
            // disabled.
            app.Call("Invoke_EnergyManagerUpdateView", app.ProjectId);
            Assert.False(app.Get<Button>("Button_EnergieManager_Send").Enabled);
            Assert.True(app.Get<Button>("Button_EnergieManager_Receive").Enabled);
        }

        /// <summary>One .upd record: length, text, CRC-32 over both, little-endian (as UpdFileHandle reads it).</summary>
        static byte[] Upd(string text)
        {
            // Byte 0 is the text length plus 4 (wrapping past 251 characters through the byte
            // cast) and byte 1 is 0. For example, "data" gives 8, 0, four text bytes and four CRC
            // bytes, 10 in all.
            var record = new List<byte> { (byte)(text.Length + 4), 0 };
            record.AddRange(Encoding.ASCII.GetBytes(text));
            var crc = new Crc32();
            // The CRC covers the two length bytes and the text.
            crc.ComputeHash(record.ToArray(), 0, record.Count);
            record.AddRange(BitConverter.GetBytes(crc.CrcValue));
            return record.ToArray();
        }

        /// <summary>
        /// Each argument becomes one partN.upd entry in a new uniquely named temp zip; one entry
        /// may hold several concatenated records.
        /// </summary>
        static string Img(params byte[][] updFiles)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".img");
            using (var zip = new ZipFile())
            {
                for (int i = 0; i < updFiles.Length; i++)
                    zip.AddEntry("part" + i + ".upd", updFiles[i]);
                zip.Save(file);
            }
            return file;
        }

        /// <summary>The package is opened through the presenter's service, as after the open-file dialog.</summary>
        BootloadingService Bootloader()
        {
            // The presenter is reached as the target of the BootloadingOpenFile delegate, and its
            // private "service" field is read by reflection.
            object presenter = app.Get<Delegate>("BootloadingOpenFile").Target;
            return (BootloadingService)presenter.GetType().GetField("service", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(presenter);
        }

        [Fact]
        public void PackageIsListedAndFlashedWithProgressToTheEnd()
        {
            App();
            var grid = app.Get<DataGridView>("DataGridView_BootloaderPackages");
            // The first file carries a version record plus a data record. The grid lists one row
            // per file, with the index, the name and the version.
            Bootloader().BootloadingOpenFile(Img(Upd("SW=HMI:VER=2.15.400:").Concat(Upd("data")).ToArray(), Upd("SW=Power_Control:VER=3.3.1100:")));
            Assert.True(app.Pump(() => grid.Rows.Count == 2));
            Assert.Equal(new[] { "0|HMI|2.15.400", "1|Power_Control|3.3.1100" }, Rows(grid, 0, 1, 2));

            Click("TabPage_Bootloader_Entered");
            // Node 1 of the tree is device #2, the one that gets flashed.
            app.Root.Nodes[1].Checked = true;
            var screen = app.Get<JalvalioProgressScreenBase>("BootloadingProgressScreen");
            // An abort right after the start ends the run after its first file, without a message.
            Click("Button_Bootloader_StartUpdate_Click");
            app.Call("InvokeBootloadingAbort", null, EventArgs.Empty);
            // Waits for the screen to appear and then close, so the aborted run has really ended
            // before the next start.
            Assert.True(app.Pump(() => screen.Visible) && app.Pump(() => !screen.Visible));
            Assert.Empty(app.Shown);

            Click("Button_Bootloader_StartUpdate_Click");
            Assert.True(Shown(1));
            Assert.Contains(LanguageText.MESSAGE_BOOTLAODING_SUCCESSFUL, app.Shown[0]);
            // After the full run, the progress screen names the last file with its device.
            Assert.Contains("#2 Power_Control 3.3.1100", string.Join("|", JobsApp.Descendants(screen).Select(c => c.Text)));
            // Allows 99 to cover rounding of the final step.
            Assert.All(JobsApp.Descendants(screen).OfType<JalvalioProgressBar>(), bar => Assert.InRange(bar.Value, 99, 100));
        }

        [Fact]
        public void PackageWithAFailingCrcIsNotListedAndCannotBeFlashed()
        {
            App();
            var grid = app.Get<DataGridView>("DataGridView_BootloaderPackages");
            var corrupt = Upd("SW=HMI:VER=2.15.400:");
            // Byte 4 is the '=' of the text, so the stored CRC no longer matches the record.
            corrupt[4] ^= 1;
            // A good package is opened first so the grid has a row that the failing open must
            // clear.
            Bootloader().BootloadingOpenFile(Img(Upd("SW=Power_Control:VER=3.3.1100:")));
            Assert.True(app.Pump(() => grid.Rows.Count == 1));

            // The failing open returns false, drops the earlier listing and leaves the start
            // button disabled.
            Assert.False(Bootloader().BootloadingOpenFile(Img(Upd("SW=Power_Control:VER=3.3.1100:"), corrupt)));
            Assert.True(app.Pump(() => grid.Rows.Count == 0));
            Assert.False(app.Get<Button>("Button_Bootloader_StartUpdate").Enabled);
        }

        [Fact]
        public void ChosenLanguageChangesTheTextsAndIsKeptForTheNextStart()
        {
            App();
            // Settings.Default is reached by reflection; the finally block puts UserCulture back
            // to en-US and saves, because the value persists between runs.
            var settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("UserServiceSoftware.Properties.Settings").GetProperty("Default").GetValue(null);
            var menu = app.Get<ToolStripMenuItem>("ToolStripMenuItem_Edit_Settings_Language").DropDownItems.Cast<ToolStripItem>();
            Assert.Equal(new[] { "de-DE", "en-US", "it-IT" }, menu.Select(i => (string)i.Tag).OrderBy(t => t));
            try
            {
                foreach (string culture in new[] { "de-DE", "it-IT" })
                {
                    menu.Single(i => (string)i.Tag == culture).PerformClick();
                    // The expected caption comes from a manager for that culture and must differ
                    // from English, so the check proves the texts changed.
                    string caption = new LanguageManager(null, culture).GetString("Tab_CountryCode_Caption");
                    Assert.NotEqual(new LanguageManager(null, "en-US").GetString("Tab_CountryCode_Caption"), caption);
                    Assert.Equal(caption, app.Get<TabPage>("TabPage_CountryCode").Text);
                }
                // Closing the form stores the culture. Reload rereads the saved value, which is
                // the last one clicked, it-IT.
                app.Call("MainForm_FormClosed", null, null);
                settings.Reload();
                Assert.Equal("it-IT", settings["UserCulture"]);
            }
            finally
            {
                settings["UserCulture"] = "en-US";
                settings.Save();
            }
        }

        [Fact]
        public void CultureWithoutSatelliteFallsBackAndAnUnknownOneIsRefused()
        {
            // fr-FR has no satellite texts, so the English caption is returned.
            Assert.Equal(new LanguageManager(null, "en-US").GetString("Tab_Sem_Caption"), new LanguageManager(null, "fr-FR").GetString("Tab_Sem_Caption"));
            // An unknown culture throws both when set later and when passed to the constructor.
            Assert.Throws<Exception>(() => new LanguageManager(null, "en-US").SetCulture("xx-XX"));
            Assert.Throws<Exception>(() => new LanguageManager(null, "xx-XX"));
        }

        [Fact]
        public void AboutBoxShowsBrandingProductAndVersion()
        {
            App();
            Click("ToolStripMenuItem_Help_About_Click");
            var branding = new UserServiceSoftware.OemBranding.Jalvalio.OemBrandingJalvalio();
            // Single requires the about box to be the only message shown.
            Assert.Contains(branding.CompanyProduct + " " + SoftwareConfiguration.ProductName, app.Shown.Single());
            Assert.Contains("Version " + SoftwareConfiguration.AppVersionString, app.Shown[0]);
            Assert.Contains(branding.CompanyFullName, app.Shown[0]);

            // A browser command without quotes gives no browser path, so the homepage is started directly.
            var key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"htmlfile\shell\open\command");
            try
            {
                key.SetValue(null, "browser %1");
                // The lookup is invoked by reflection and returns null for the unquoted command.
                Assert.Null(typeof(MainForm).Assembly.GetType("UserServiceSoftware.View.JalvalioAboutBox").GetMethod("GetDefaultBrowserPath", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            }
            finally
            {
                // Removes the whole htmlfile key tree again.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("htmlfile");
            }
        }
    }
}
