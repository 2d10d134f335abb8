using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Services.EnergyManager;
using BusinessLogic.Services.InvertersFind;
using BusinessLogic.Services.SolarProject;
using BusinessLogic.Services.YieldRS485;
using contracts.contracts.energyManager;
using contracts.contracts.solarproject;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>Bus jobs over the RS485_Service.dll stand-in and its sample devices (inverters 1 and 2, energy manager 101).</summary>
    public class BusTests
    {
        private static int ScannedProject(DatabaseLayer.repositories.RepositoryContextFactory factory)
        {
            var projects = new SolarProjectService(factory);
            projects.SolarProjectSave(new SolarProjectEditViewModel { Name = "Bus", Owner = "" });
            int projectId = projects.SolarProjectGetAll().Single().Id;
            var scan = new InvertersFindService(factory);
            var done = new TaskCompletionSource<InvertersFindFinishedState>();
            scan.InvertersFindFinished += s => done.TrySetResult(s);
            scan.InvertersFindQuestionDeleteMissingInverters += () => false;
            scan.InvertersFind(projectId, new[] { Color.Red, Color.Green });
            Assert.Equal(InvertersFindFinishedState.Successful, Env.Wait(done));
            return projectId;
        }

        [Fact]
        public void ScanStoresTheDevicesAndTheirTotalPower()
        {
            var factory = Env.NewFactory();
            int projectId = ScannedProject(factory);

            using (var ctx = factory.Create())
            {
                var devices = ctx.DeviceRepository.Find(d => d.SolarProjectId == projectId);
                Assert.Equal(new byte[] { 1, 2, 101 }, devices.Select(d => d.Address).OrderBy(a => a));
                Assert.Equal(new[] { 3600, 10000 }, devices.Where(d => d.IsInverter).OrderBy(d => d.Address).Select(d => d.NominalPower));
                Assert.Equal(devices.Sum(d => d.NominalPower), ctx.SolarProjectRepository.Find(p => p.Id == projectId).Single().CalulatedTotalPower);
            }
        }

        [Fact]
        public void EnergyManagerSettingsAreReadIntoItsOwnRow()
        {
            var factory = Env.NewFactory();
            int projectId = ScannedProject(factory);
            var service = new EnergyManagerService(factory);
            var done = new TaskCompletionSource<bool>();
            service.Finished += (ok, model) => done.TrySetResult(ok);

            service.StartReadFromDevice(projectId);

            Assert.True(Env.Wait(done));
            using (var ctx = factory.Create())
                Assert.Equal((byte)101, ctx.EnergyManagerDataRepository.FindIncludeMultiple(e => e.Device.SolarProjectId == projectId, e => e.Device).Single().Device.Address);
            Assert.NotNull(service.GetFromDatabase(projectId));
        }

        [Fact]
        public void ReceiveAbortStopsBeforeTheNextDevice()
        {
            var factory = Env.NewFactory();
            int projectId = ScannedProject(factory);
            var service = new YieldRS485Service(factory);
            var devices = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var done = new TaskCompletionSource<YieldServiceState>();
            service.YieldRs485QuestionSetTime += t => false;
            service.YieldRs485TransmissionProcess += (p, device, state) => { if (state == YieldServiceState.DeviceChanged) { devices.Enqueue(device); service.YieldRs485TransmissionAbort(); } };
            service.YieldRs485TransmissionFinished += s => done.TrySetResult(s);

            service.YieldRs485ReceiveFromInverter(projectId, new byte[] { 1, 2 });

            Env.Wait(done);
            Assert.Single(devices);
        }
    }
}
