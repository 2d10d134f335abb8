/*
 * Tests the export and import of ExportImportService against a fresh store from Env.NewFactory.
 * The Import helper starts an import and returns the last outcome it saw. One theory writes a
 * small XML repository carrying a given version and checks whether it is read. Another exports a
 * project with a non-inverter device, rewrites the version in the file and imports it again. The
 * last test expects a CSV export from an empty store to report Failed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Services.ExportImport;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using Xunit;

namespace BusinessLogic.Tests
{
    public class ExportImportTests
    {
        private static ImportServiceState Import(ExportImportService service, string file)
        {
            // The last of the finished events counts: an import must not report two outcomes.
            var states = new System.Collections.Concurrent.ConcurrentQueue<ImportServiceState>();
            var done = new TaskCompletionSource<bool>();
            // TrySetResult leaves an already finished task alone, so a second ImportFinished does
            // not throw, and its state still lands in the queue.
            service.ImportFinished += (s, p) => { states.Enqueue(s); done.TrySetResult(true); };
            service.ImportDatabaseFromXml(file);
            Env.Wait(done);
            // The pause gives a late second event a second to arrive before Last is read; if none
            // comes, Last is the first state.
            System.Threading.Thread.Sleep(1000);
            return states.Last();
        }

        /// <summary>
        /// With "2.1" the file is read and one project is stored; with "7.0" the result is
        /// NoImportPossible and the store stays empty.
        /// </summary>
        [Theory]
        [InlineData("2.1", ImportServiceState.Success, 1)]
        [InlineData("7.0", ImportServiceState.NoImportPossible, 0)]
        public void ImportPicksItsReaderByTheMajorVersion(string version, ImportServiceState expected, int projects)
        {
            var factory = Env.NewFactory();
            string file = Path.Combine(Env.NewFolder(), "old.udb");
            File.WriteAllText(file, "<ProjectRepository><Version>" + version + "</Version><Project Name=\"Old\" Owner=\"\" Alignement=\"East\">" +
                "<Inverter SerialNumber=\"S1\" Name=\"WR\" Address=\"3\" NominalPower=\"5000\" CountryCode=\"1\" TotalYield=\"12\">" +
                "<DayValue TimeStamp=\"2011-05-04T00:00:00\" Value=\"2.5\" /></Inverter></Project></ProjectRepository>");

            Assert.Equal(expected, Import(new ExportImportService(factory), file));

            // A new context reads what the service wrote to the store.
            using (var ctx = factory.Create())
            {
                var imported = ctx.SolarProjectRepository.GetData().ToList();
                Assert.Equal(projects, imported.Count);
                if (projects == 1)
                {
                    // The imported project's name gets " [imported]" appended, and the Alignement
                    // attribute ends up in Alignment.
                    Assert.Equal(new[] { "Old [imported]", "East" }, new[] { imported[0].Name, imported[0].Alignment });
                    Assert.Equal(2.5, ctx.DayValueRepository.GetData().Single().Value);
                }
            }
        }

        [Theory]
        [InlineData("3.0")]
        [InlineData("4.0")]
        public void EnergyManagerWithoutSettingsComesBackFromTheXmlExport(string version)
        {
            var factory = Env.NewFactory();
            int id = Env.StoreProject(factory);
            using (var ctx = factory.Create())
            {
                // IsInverter false with address 101 makes the device a non-inverter, and no energy
                // manager data is stored for it.
                ctx.DeviceRepository.Add(new contracts.datacontracts.models.common.DeviceModel { SolarProjectId = id, Name = "SEM", Address = 101, IsInverter = false });
                ctx.SaveChanges();
            }
            var service = new ExportImportService(factory);
            var exported = new TaskCompletionSource<ExportServiceState>();
            service.ExportFinished += s => exported.TrySetResult(s);
            string file = Path.Combine(Env.NewFolder(), "all.udb");
            service.ExportDatabaseAsXml(file, new System.Collections.Generic.List<int> { id });
            Assert.Equal(ExportServiceState.Success, Env.Wait(exported));
            // Only text exactly between > and < is swapped, so the file now claims to come from
            // version 3.0 or 4.0.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">" + SoftwareConfiguration.AppVersionString + "<", ">" + version + "<"));

            Assert.Equal(ImportServiceState.Success, Import(service, file));
            using (var ctx = factory.Create())
            {
                // The import adds a second project instead of changing the first, so the copy is
                // the only non-inverter device outside project id.
                var imported = ctx.DeviceRepository.Find(d => d.SolarProjectId != id && !d.IsInverter).Single();
                Assert.Equal("SEM", imported.Name);
                Assert.False(ctx.EnergyManagerDataRepository.Find(e => e.Device.Id == imported.Id).Any());
            }
        }

        [Fact]
        public void CsvExportWithoutDataReportsFailure()
        {
            var service = new ExportImportService(Env.NewFactory());
            var done = new TaskCompletionSource<ExportServiceState>();
            service.ExportFinished += s => done.TrySetResult(s);

            // Nothing is stored for project 1, so the export has nothing to write.
            service.ExportYieldAsCsv(Path.Combine(Env.NewFolder(), "none.csv"), 1, new byte[] { 1 }, ExportServiceMode.DayValues);

            Assert.Equal(ExportServiceState.Failed, Env.Wait(done));
        }
    }
}
