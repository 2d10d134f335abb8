/*
 * Runs RS485 bus jobs end to end. A helper saves a project and fills it by an inverter scan. A
 * receive job is then aborted from inside its own progress event to show that it stops before the
 * next device. Every job reports through events, so the handlers are hooked up before the job
 * starts, and a TaskCompletionSource turns the finished event into a value the test can wait on.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Services.InvertersFind;
using BusinessLogic.Services.SolarProject;
using BusinessLogic.Services.YieldRS485;
using contracts.contracts.solarproject;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>Bus jobs over the RS485_Service.dll stand-in and its sample devices (inverters 1 and 2, energy manager 101).</summary>
    public class BusTests
    {
        /// <summary>
        /// Single() needs the factory's database to hold no other project, which a fresh one from
        /// Env.NewFactory guarantees. The scan's question about deleting missing inverters is
        /// answered no, and the scan must finish Successful.
        /// </summary>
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
        public void ReceiveAbortStopsBeforeTheNextDevice()
        {
            var factory = Env.NewFactory();
            int projectId = ScannedProject(factory);
            var service = new YieldRS485Service(factory);
            var devices = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var done = new TaskCompletionSource<YieldServiceState>();
            service.YieldRs485QuestionSetTime += t => false;
            // Aborting on the first DeviceChanged must end the job after one device has been
            // announced, even though addresses 1 and 2 were both requested.
            service.YieldRs485TransmissionProcess += (p, device, state) => { if (state == YieldServiceState.DeviceChanged) { devices.Enqueue(device); service.YieldRs485TransmissionAbort(); } };
            service.YieldRs485TransmissionFinished += s => done.TrySetResult(s);

            // The receive job is started only after all three handlers are attached, so no early
            // event can be missed.
            service.YieldRs485ReceiveFromInverter(projectId, new byte[] { 1, 2 });

            Env.Wait(done);
            // Exactly one DeviceChanged event proves that the abort took effect before the job
            // moved on to address 2.
            Assert.Single(devices);
        }
    }
}
