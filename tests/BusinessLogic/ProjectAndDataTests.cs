using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Services.YieldData;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>Database jobs of the services as Program.cs creates them, over the SQL Server Compact stand-in.</summary>
    public class ProjectAndDataTests
    {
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
    }
}
