/*
 * Reads, stores and deletes error log entries for chosen device addresses of a project, both in
 * the database and on the devices over the selected COM port. Reading from devices merges into the
 * database: an entry matching a stored one by device, text and start time updates it, and all
 * others are added in one batch at the end. After that, every stored entry for the addresses is
 * returned. Started, progress and finished are reported through three events raised via
 * UIContext.Execute. The device read and both deletes run as long-running tasks, and each maps any
 * failure to an ErrorLogServiceState before raising the finished event once.
 */
using BusinessLogic.Services.ComPort;
using contracts.contracts.errorMessages;
using contracts.contracts.inverter;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;
using DatabaseLayer.Repositories;
using Jalvalio.InverterCommunication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace BusinessLogic.Services.ErrorLog
{
    public class ErrorLogService : IErrorLogService
    {
        private readonly IRepositoryContextFactory repositoryContextFactory;
        private CancellationTokenSource cancellationTokenSource;

        public ErrorLogService(IRepositoryContextFactory repositoryContextFactory)
        {
            this.repositoryContextFactory = repositoryContextFactory;
            cancellationTokenSource = new CancellationTokenSource();
        }

        public event Action<ErrorLogServiceAction> ErrorLogStarted;
        private void InvokeErrorLogStarted(ErrorLogServiceAction action) { UIContext.Execute(() => ErrorLogStarted(action)); }

        public event Action<double, ErrorLogServiceAction, string> ErrorLogProgress;
        private void InvokeErrorLogProgress(double progress, ErrorLogServiceAction action, string device) { UIContext.Execute(() => ErrorLogProgress(progress, action, device)); }

        public event Action<ErrorLogServiceState, IEnumerable<ErrorMessageViewModel>> ErrorLogFinished;
        private void InvokeErrorLogFinished(ErrorLogServiceState state, IEnumerable<ErrorMessageViewModel> models) { UIContext.Execute(() => ErrorLogFinished(state, models)); }

        public void ErrorLogAbort()
        {
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Runs synchronously and raises only the finished event, never Started or progress, with
        /// the stored entries sorted by start time, then by end time.
        /// </summary>
        public void ErrorLogReadEntriesFromDb(int projectId, IEnumerable<byte> addressesToProcess)
        {
            using (IRepositoryContext ctx = repositoryContextFactory.Create())
            {
                IList<ErrorMessageModel> models =
                    ctx.ErrorMessageRepository.FindIncludeMultiple(
                        i => addressesToProcess.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId, i => i.Device);

                if (models != null && models.Any())
                {
                    // Sorting happens only for a non-empty list; a null list is passed on as null.
                    models = models.OrderBy(i => i.TimeStampStart).ThenBy(i => i.TimeStampEnd).ToList();
                }

                InvokeErrorLogFinished(ErrorLogServiceState.Finished, models != null ? models.Select(i => new ErrorMessageViewModel(i)) : null);
            }
        }

        public void ErrorLogReadEntriesFromDevice(Int32 projectId, IEnumerable<byte> addressesToProcess, bool isServiceSoftware)
        {
            cancellationTokenSource = new CancellationTokenSource();
            // Started is raised on the caller's thread before the task is queued.
            InvokeErrorLogStarted(ErrorLogServiceAction.Read);
            Task.Factory.StartNew(() =>
            {
                ErrorLogServiceState state = ErrorLogServiceState.Finished;
                var newViewModels = new List<ErrorMessageViewModel>();

                try
                {
                    using (var communicator = new Communicator(ComPortSelection.Selected))
                    {
                        using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
                        {
                            var newErrorMessages = new List<ErrorMessageModel>();
                            // Devices are filtered only by address and project. They are ordered
                            // by address, so progress reports go through them in ascending address
                            // order.
                            IOrderedEnumerable<DeviceModel> inverterModels = repositoryContext.DeviceRepository
                                .Find(i => addressesToProcess.Contains(i.Address) && i.SolarProjectId == projectId).OrderBy(i => i.Address);

                            if (!inverterModels.Any())
                            {
                                // This return leaves the task lambda, so the finished event
                                // further down is skipped and is raised only once, here, with
                                // null.
                                InvokeErrorLogFinished(ErrorLogServiceState.Finished, null);
                                return;
                            }

                            double progress = 0;
                            // Each device adds an equal share; for example, 4 devices give 25, so
                            // the reports read 25, 50, 75 and 100.
                            double progressPart = 100d / inverterModels.Count();
                            inverterModels.ToList().ForEach(inverter =>
                            {
                                string deviceName = new DeviceEditViewModel(inverter).ToString();

                                communicator.Address = inverter.Address;
                                // Read passes the device's entries to the callback. A false result
                                // throws, which the outer catch turns into Erroneous; then neither
                                // the collected new entries nor the updates to existing rows are
                                // saved.
                                if (!communicator.ErrorMessages.Read(isServiceSoftware,
                                    errors => errors.ToList().ForEach(error =>
                                    {
                                        // An entry counts as already stored when project, device
                                        // address, text and start time all match; among several
                                        // matches, the earliest by start then end is used.
                                        ErrorMessageModel existingError = repositoryContext.ErrorMessageRepository
                                            .Find(i =>
                                                i.Device.SolarProjectId == projectId
                                                && i.Device.Address == inverter.Address
                                                && i.Text == error.ErrorText
                                                && i.TimeStampStart == error.TimeStampStart)
                                            .OrderBy(i => i.TimeStampStart).ThenBy(i => i.TimeStampEnd)
                                            .FirstOrDefault();

                                        if (existingError != null)
                                        {
                                            // Changes to the tracked row are written by the single
                                            // SaveChanges after all devices are read.
                                            existingError.TimeStampEnd = error.TimeStampEnd;
                                            existingError.State = (int)error.ErrorState;
                                            existingError.Count = error.ErrorCount;
                                        }
                                        else
                                        {
                                            // New entries are not added to the repository until
                                            // after the loop, so the Find above cannot see them,
                                            // and two identical entries in one read both become
                                            // new rows.
                                            newErrorMessages.Add(new ErrorMessageModel
                                            {
                                                Device = inverter,
                                                Classification = (int)error.ErrorClassification,
                                                Count = error.ErrorCount,
                                                State = (int)error.ErrorState,
                                                Text = error.ErrorText,
                                                GeneralIndex = error.GeneralIndex,
                                                TimeStampStart = error.TimeStampStart,
                                                TimeStampEnd = error.TimeStampEnd,
                                                Type = error.isExtendedEntry ? (int)ErrorMessageType.ErrorLogEntry : (int)ErrorMessageType.ErrorMemoryEntry
                                            });
                                        }
                                    })))
                                {
                                    throw new Exception("Commnication Error");
                                }
                                progress += progressPart;
                                InvokeErrorLogProgress(progress, ErrorLogServiceAction.Read, deviceName);
                            });

                            // Reported as 100 with the SavingToDatabase action and an empty device
                            // name, before the batch insert.
                            InvokeErrorLogProgress(100, ErrorLogServiceAction.SavingToDatabase, string.Empty);
                            repositoryContext.ErrorMessageRepository.AddRange(newErrorMessages);
                            repositoryContext.SaveChanges();
                            // Returns every stored entry for the addresses, old and new, without
                            // the sort used by the database read.
                            newViewModels = repositoryContext.ErrorMessageRepository
                                .Find(i => addressesToProcess.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId)
                                .Select(i => new ErrorMessageViewModel(i)).ToList();
                        }
                    }
                }
                catch
                {
                    // Any failure, from opening the port to saving, ends here; newViewModels then
                    // stays an empty list, not null.
                    state = ErrorLogServiceState.Erroneous;
                }

                InvokeErrorLogFinished(state, newViewModels);
            }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Deletes the project's stored entries for the addresses without contacting any device,
        /// with one SaveChanges after all deletes; success or failure is reported with null models.
        /// </summary>
        public void ErrorLogDeleteEntriesInDB(Int32 projectId, IEnumerable<byte> addressesToProcess)
        {
            InvokeErrorLogStarted(ErrorLogServiceAction.Delete);
            Task.Factory.StartNew(() =>
            {
                ErrorLogServiceState state = ErrorLogServiceState.Finished;
                try
                {
                    using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
                    {
                        var messages =
                            from i
                            in repositoryContext.ErrorMessageRepository.Find(i => addressesToProcess.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId)
                            select i;
                        foreach (ErrorMessageModel message in messages)
                        {
                            repositoryContext.ErrorMessageRepository.Delete(message);
                        }
                        repositoryContext.SaveChanges();
                    }
                }
                catch (Exception)
                {
                    state = ErrorLogServiceState.Erroneous;
                }

                InvokeErrorLogFinished(state, null);
            }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Deletes the stored entries first and then the error memory of each given address on the
        /// devices. The addresses are used exactly as passed in, not checked against the project's
        /// devices.
        /// </summary>
        public void ErrorLogDeleteEntriesCompletely(Int32 projectId, IEnumerable<byte> addressesToProcess)
        {
            InvokeErrorLogStarted(ErrorLogServiceAction.Delete);
            Task.Factory.StartNew(() =>
            {
                ErrorLogServiceState state = ErrorLogServiceState.Finished;
                try
                {
                    using (Communicator communicator = new Communicator(ComPortSelection.Selected))
                    {
                        using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
                        {
                            var messages =
                                from i
                                in repositoryContext.ErrorMessageRepository.Find(i => addressesToProcess.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId)
                                select i;
                            foreach (ErrorMessageModel message in messages)
                            {
                                repositoryContext.ErrorMessageRepository.Delete(message);
                            }
                            // Database deletions are saved before any device is contacted, so they
                            // stay deleted even if every device delete fails.
                            repositoryContext.SaveChanges();


                            // A failing address only marks the state and the loop continues with
                            // the rest; Finished stays possible only when every delete returned
                            // true without an exception.
                            foreach (byte address in addressesToProcess)
                            {
                                communicator.Address = address;
                                try
                                {
                                    var success = communicator.ErrorMessages.Delete();
                                    if (!success)
                                    {
                                        state = ErrorLogServiceState.CompletedErroneous;
                                    }
                                }
                                catch (Exception)
                                {
                                    state = ErrorLogServiceState.CompletedErroneous;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Reached only for failures outside the per-address try, such as opening the
                    // port or the database work, and these override CompletedErroneous.
                    state = ErrorLogServiceState.Erroneous;
                }

                InvokeErrorLogFinished(state, null);
            }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }
    }
}
