/*
 * Reads live measurements from a project's inverters on a long-running background task, using the
 * COM port chosen in ComPortSelection. Start, per-step progress and the finished list are reported
 * through events raised via UIContext.Execute. Devices are read in address order, and for each one
 * a successful module power read gates all the remaining readings; a device whose module power
 * cannot be read is left out of the result. MeasurementAbort cancels a shared
 * CancellationTokenSource that the loop checks between reads, ending the run early, but
 * MeasurementFinished is still raised with the models collected so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BusinessLogic.Services.ComPort;
using Jalvalio.InverterCommunication;
using Jalvalio.InverterCommunication.Measurement;
using contracts.datacontracts.enums;
using contracts.datacontracts.repositories;
using contracts.contracts.inverter;

namespace BusinessLogic.Services.Measurement
{
    public class MeasurementService : IMeasurementService
    {
        #region Constructors (1) 

        /// <summary>
        /// A source exists from the start, so MeasurementAbort always has something to cancel; each
        /// run replaces it with a new one.
        /// </summary>
        public MeasurementService(IRepositoryContextFactory repositoryContextFactory)
        {
            _repositoryContextFactory = repositoryContextFactory;
            cancellationTokenSource = new CancellationTokenSource();
        }

        #endregion Constructors 

        #region EventHandlers (3) 

        public event Action MeasurementStarted;
        private void InvokeMeasurementStarted()
        {
            // Every event raise goes through UIContext.Execute rather than being invoked directly
            // on the worker thread.
            UIContext.Execute(new Action(() => MeasurementStarted()));
        }

        public event Action<float, string, MeasurementServiceState> MeasurementProgress;
        void InvokeMeasurementProgress(float progress, string logText, MeasurementServiceState state)
        {
            UIContext.Execute(new Action(() => MeasurementProgress(progress, logText, state)));
        }

        public event Action<List<MeasurementModel>, MeasurementServiceState> MeasurementFinished;
        void InvokeMeasurementFinished(List<MeasurementModel> models, MeasurementServiceState state)
        {
            UIContext.Execute(new Action(() => MeasurementFinished(models, state)));
        }

        #endregion EventHandlers 

        #region Methods (2) 

        // Public Methods (2) 

        public void MeasurementAbort()
        {
            // Cancel only sets a flag. The worker notices it at its next check between reads, so a
            // read already in progress still completes.
            cancellationTokenSource.Cancel();
        }

        public void MeasurementStart(int projectId, IEnumerable<byte> addressesToProcess)
        {

            // The task gets CancellationToken.None, so it is never cancelled as a task; stopping
            // relies entirely on the checks inside the loop.
            Task.Factory.StartNew(() =>
             {
                 // Stays Failed if no device's module power is read. Otherwise it reflects the
                 // most recent device whose module power succeeded.
                 var cycleResult = MeasurementServiceState.Failed;
                 var result = new List<MeasurementModel>();

                 InvokeMeasurementStarted();

                 try
                 {
                     // Both the communicator and the repository context are disposed when the loop
                     // ends, whether it finishes, breaks or throws.
                     using (var communicator = new Communicator(ComPortSelection.Selected, null, (byte)2))
                     {
                         using (var context = _repositoryContextFactory.Create())
                         {
                             // A new source is created for each run, so an abort takes effect only
                             // once this line has run.
                             cancellationTokenSource = new CancellationTokenSource();

                             // A fully read device takes 11 increments, which adds up to 100
                             // divided by the address count. With 4 addresses each step is about
                             // 2.27 and each device 25. With no addresses the step is infinite,
                             // but no device matches, so it is never added.
                             var progressstep = 100d / 11d / addressesToProcess.Count();
                             double progress = 0;

                             // Only devices in the given project whose address is in the list are
                             // read. An address with no matching device contributes no progress,
                             // so the total can end below 100.
                             var devices =
                                 context.DeviceRepository.Find(i => addressesToProcess.Contains(i.Address) && i.SolarProjectId == projectId)
                                 .OrderBy(i => i.Address)
                                 .ToList();

                             foreach (var device in devices)
                             {
                                 // Each following read is sent to this device's address.
                                 communicator.Address = device.Address;

                                 if (cancellationTokenSource.IsCancellationRequested)
                                     break;

                                 var measurementModel = new MeasurementModel
                                 {
                                     Has3Phases = false,
                                     Inverter = new DeviceEditViewModel(device)
                                 };

                                 // The module power read acts as the presence check for the
                                 // device; on failure the else branch skips it.
                                 if (communicator.Measurement.Read(MeasurementType.ModPower, d => measurementModel.ModulePower = d))
                                 {
                                     cycleResult = MeasurementServiceState.Success;

                                     progress += progressstep;
                                     // Only the first progress event for a device carries a log
                                     // line, the inverter's text; the later events send an empty
                                     // string.
                                     InvokeMeasurementProgress((float)progress, measurementModel.Inverter.ToString(), cycleResult);

                                     // Breaking here leaves the whole device loop, and the partly
                                     // filled model is dropped because it is only added at the
                                     // end.
                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     // Only the module voltage read decides between Success and
                                     // PartiallyFailed. The later reads ignore their return value,
                                     // so a failed read just leaves that property at NaN or null.
                                     cycleResult = communicator.Measurement.Read(MeasurementType.ModVoltage, d => measurementModel.ModuleVoltage = d) ? MeasurementServiceState.Success : MeasurementServiceState.PartiallyFailed;

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     communicator.Measurement.Read(MeasurementType.ModCurrent, d => measurementModel.ModuleCurrent = d);

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     communicator.Measurement.Read(MeasurementType.AcPower, d => measurementModel.GirdPower = d);

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     // The L1 read has no progress increment of its own; it shares
                                     // the frequency step, which keeps the count at 11 per device.
                                     communicator.Measurement.Read(MeasurementType.AcVoltageL1L0, d => measurementModel.GirdVoltageL1 = d);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     communicator.Measurement.Read(MeasurementType.AcFrequency, d => measurementModel.GirdFrequency = d);

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     // A successful L2 read is the only sign of a three-phase
                                     // device; the L3 read below runs either way.
                                     if (communicator.Measurement.Read(MeasurementType.AcVoltageL2L0, d => measurementModel.GirdVoltageL2 = d))
                                     {
                                         measurementModel.Has3Phases = true;
                                     }

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     communicator.Measurement.Read(MeasurementType.AcVoltageL3L0, d => measurementModel.GirdVoltageL3 = d);

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     communicator.Measurement.Read(MeasurementType.EtdToday,
                                                                   d => measurementModel.DailyYield = d);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     communicator.Measurement.Read(MeasurementType.EtdTotal,
                                                                   d => measurementModel.TotalYield = d);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     // The device clock and boot-up timestamp fill Time and
                                     // BootUpTime, which stay null if their reads do not call
                                     // back.
                                     communicator.DateTime.Read(d => measurementModel.Time = d);

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     if (cancellationTokenSource.IsCancellationRequested)
                                         break;

                                     communicator.BootupTimestamp.Read(d => measurementModel.BootUpTime = d);

                                     progress += progressstep;
                                     InvokeMeasurementProgress((float)progress, string.Empty, cycleResult);

                                     // A model is added only after every step has run without
                                     // cancellation.
                                     result.Add(measurementModel);
                                 }
                                 else // the module power could not be read
                                 {
                                     // The running total advances by one full device share, but
                                     // this event reports progress 0 with PartiallyFailed, and
                                     // cycleResult is left unchanged.
                                     progress += 100.0 / addressesToProcess.Count();
                                     InvokeMeasurementProgress(0, string.Empty, MeasurementServiceState.PartiallyFailed);
                                 }
                             }

                             
                         }
                     }
                 }
                 catch (Exception)
                 {
                     // Any exception, from opening the port, the repository or a read, marks the
                     // run Failed. Models gathered before the exception are still passed on.
                     cycleResult = MeasurementServiceState.Failed;
                 }

                 // Raised on every path: normal completion, abort and exception.
                 InvokeMeasurementFinished(result, cycleResult);
             }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        #endregion Methods 

        #region InstanceFields (2) 

        /// <summary>
        /// Creates a repository context for each run; the context is disposed when that run ends.
        /// </summary>
        private readonly IRepositoryContextFactory _repositoryContextFactory;
        /// <summary>
        /// Shared between MeasurementAbort and the running task, and replaced at the start of each
        /// run.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        #endregion InstanceFields 
    }
}
