/*
 * Shared test setup. A static constructor fills SoftwareConfiguration before any helper here runs.
 * The helpers give each test its own temporary folder and database file, wait on finished events
 * with a time limit, and store a fixed sample project whose values other tests check.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using DatabaseLayer.repositories;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>The program's settings as Program.cs makes them, with an ordered scheduler in place of the UI thread.</summary>
    static class Env
    {
        /// <summary>
        /// Runs once, before the first use of Env, so every test that takes a folder or factory
        /// from here sees the same settings. The exclusive scheduler runs queued work one task at a
        /// time in place of the UI thread.
        /// </summary>
        static Env()
        {
            SoftwareConfiguration.UiTaskScheduler = new ConcurrentExclusiveSchedulerPair().ExclusiveScheduler;
            SoftwareConfiguration.AppVersion = new Version(4, 0, 0, 0);
            SoftwareConfiguration.ProductType = ProductTypes.SP;
            SoftwareConfiguration.CompanyProduct = "Solar";
        }

        public static string NewFolder()
        {
            // A random name under the temp path keeps tests from sharing files. Nothing here
            // deletes the folder.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static RepositoryContextFactory NewFactory()
        {
            // Each call points at a new file in a new folder, so every factory starts on an empty
            // database.
            return new RepositoryContextFactory("Data Source=" + Path.Combine(NewFolder(), "Database.sdf") + ";Persist Security Info=False");
        }

        public static T Wait<T>(TaskCompletionSource<T> done)
        {
            // Fails the test with "no finished event" after 120 seconds instead of hanging; on
            // success the result is already set.
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(120)), "no finished event");
            return done.Task.Result;
        }

        /// <summary>A project "Roof" with two inverters (1, 2) holding yields, error messages and identification.</summary>
        public static int StoreProject(RepositoryContextFactory factory)
        {
            var project = new SolarProjectModel { Name = "Roof", Owner = "", Alignment = "South" };
            for (byte address = 1; address <= 2; address++)
            {
                var yield = new YieldModel { Type = 0, TimeStamp = new DateTime(2020, 1, 1), Total = 1000 };
                // Each curve has 144 values with only index 72 set, to 600 times the address, so
                // inverter 2 peaks at 1200. Its day value is 2 × 1.5 = 3.
                yield.DayCurves.Add(new DayCurveModel { TimeStamp = new DateTime(2020, 6, 2), Values = new double[144].Select((v, i) => i == 72 ? 600.0 * address : 0).ToList() });
                yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2020, 6, 2), Value = address * 1.5 });
                yield.MonthValues.Add(new MonthValueModel { TimeStamp = new DateTime(2020, 6, 1), Value = 40 });
                yield.YearValues.Add(new YearValueModel { TimeStamp = new DateTime(2020, 1, 1), Value = 400 });
                var device = new DeviceModel { Name = "Inverter " + address, Address = address, NominalPower = 4000, Identification = new IdentificationModel { SerialNumber = "SN" + address } };
                device.Yields.Add(yield);
                device.ErrorMessages.Add(new ErrorMessageModel { Text = "Over Temperature", Classification = 0, TimeStampStart = new DateTime(2020, 6, 1), TimeStampEnd = new DateTime(2020, 6, 2) });
                project.Devices.Add(device);
            }
            using (var ctx = factory.Create())
            {
                ctx.SolarProjectRepository.Add(project);
                ctx.SaveChanges();
            }
            // Read after SaveChanges, which is when the stored project's id is available to
            // return.
            return project.Id;
        }
    }
}
