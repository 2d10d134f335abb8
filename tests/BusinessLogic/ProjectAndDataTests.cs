using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Services.ErrorLog;
using BusinessLogic.Services.SolarProject;
using BusinessLogic.Services.YieldData;
using contracts.contracts.errorMessages;
using contracts.contracts.solarproject;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>Database jobs of the services as Program.cs creates them, over the SQL Server Compact stand-in.</summary>
    public class ProjectAndDataTests
    {
        [Fact]
        public void SavedProjectIsListedAndAsksForAScan()
        {
            var factory = Env.NewFactory();
            var service = new SolarProjectService(factory);
            var done = new TaskCompletionSource<Tuple<SolarProjectEditViewModel, bool>>();
            service.SolarProjectUpdate_StartScan += (p, scan) => done.TrySetResult(Tuple.Create(p, scan));

            service.SolarProjectSave(new SolarProjectEditViewModel { Name = "Garage", Owner = "Ann", Alignment = "West" });

            var update = Env.Wait(done);
            Assert.True(update.Item2);
            var listed = service.SolarProjectGetAll().Single();
            Assert.Equal(new[] { "Garage", "West" }, new[] { listed.Name, listed.Alignment });
            Assert.Equal(update.Item1.Id, listed.Id);
        }

        [Fact]
        public void YieldDataShowsEachLevelOfTheCombo()
        {
            var factory = Env.NewFactory();
            int projectId = Env.StoreProject(factory);
            var service = new YieldDataService(factory);
            service.YieldDataReloadCache(projectId);

            // Combo order: 0 day curve (W), 1 days of a month, 2 months of a year, 3 all years.
            var expected = new Dictionary<YieldNotation, double> { { YieldNotation.DayCurve, 1200 }, { YieldNotation.MonthHistogram, 3 }, { YieldNotation.YearHistogram, 40 }, { YieldNotation.OverallHistogram, 400 } };
            TaskCompletionSource<YieldDataCollection> done = null;
            service.YieldDataShow += c => done.TrySetResult(c);
            foreach (var level in expected)
            {
                done = new TaskCompletionSource<YieldDataCollection>();
                service.YieldDataStartShow(level.Key, new byte[] { 2 }, new DateTime(2020, 1, 1), new DateTime(2020, 12, 31), false);
                var collection = Env.Wait(done);
                Assert.Equal(level.Value, collection.InvertersData.Single().Values.Max(v => v.Value));
            }
        }

        [Fact]
        public void ErrorLogIsReadFromTheDatabaseAndDeleted()
        {
            var factory = Env.NewFactory();
            int projectId = Env.StoreProject(factory);
            var service = new ErrorLogService(factory);
            Func<Action, Tuple<ErrorLogServiceState, List<ErrorMessageViewModel>>> run = job =>
            {
                var done = new TaskCompletionSource<Tuple<ErrorLogServiceState, List<ErrorMessageViewModel>>>();
                Action<ErrorLogServiceState, IEnumerable<ErrorMessageViewModel>> handler = (s, m) => done.TrySetResult(Tuple.Create(s, m == null ? null : m.ToList()));
                service.ErrorLogFinished += handler;
                job();
                var result = Env.Wait(done);
                service.ErrorLogFinished -= handler;
                return result;
            };

            var read = run(() => service.ErrorLogReadEntriesFromDb(projectId, new byte[] { 1 }));
            Assert.Equal(ErrorLogServiceState.Ok, read.Item1);
            Assert.Equal("Over Temperature", read.Item2.Single().Text);

            Assert.Equal(ErrorLogServiceState.Ok, run(() => service.ErrorLogDeleteEntriesInDB(projectId, new byte[] { 1 })).Item1);
            var after = run(() => service.ErrorLogReadEntriesFromDb(projectId, new byte[] { 1, 2 }));
            Assert.Single(after.Item2);
        }
    }
}
