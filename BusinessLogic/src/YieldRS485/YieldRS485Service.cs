/*
 * Copies yield history in both directions between the local repository and devices on the RS485
 * bus, with each transfer run on its own long-running background task. A run opens the selected
 * COM port and a repository context, checks the inverter clocks, and then takes each chosen device
 * through five steps in a fixed order: day curves, day values, month values, year values and the
 * total. Progress, device changes and the final state reach the UI through events posted via
 * UIContext; the clock question is the only event the worker waits on. A shared
 * CancellationTokenSource is replaced at the start of each run, cancelled by the abort method, and
 * polled between steps and inside the loops. Bus and lookup failures become a final error state
 * passed to the finished event, so they do not escape the task.
 */
#region Statements

using BusinessLogic.Services._Helpers;
using BusinessLogic.Services.ComPort;
using contracts.contracts.inverter;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;
using Jalvalio.InverterCommunication;
using Jalvalio.RS485.CommunicationFoundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

#endregion

namespace BusinessLogic.Services.YieldRS485
{
    /// <summary>
    /// Class to manager yield-actions on the rs485 - bus
    /// </summary>
    public class YieldRS485Service : IYieldRs485Service
    {
        #region Fields

        /// <summary>
        /// Used once per run to create one repository context that lasts the whole run; every
        /// lookup and change in that run goes through that context.
        /// </summary>
        private readonly IRepositoryContextFactory _repositoryContextFactory;

        /// <summary>
        /// Shared by the running transfer and the abort method. Each run creates a new source once
        /// the port and context are open, so an abort only reaches the run that last got that far.
        /// An abort issued before that point cancels the previous source. The loops only poll the
        /// flag, so an exchange already in progress completes first.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Day curves cover offsets 0 down to -30, which is 31 days including today.
        /// </summary>
        private const Int32 MAXDAYS = 31;
        /// <summary>
        /// Day values cover month offsets 0 down to -11; the same constant also sets the twelve
        /// monthly slots per year.
        /// </summary>
        private const Int32 MAXMONTHS = 12;
        /// <summary>
        /// Month values cover year offsets 0 down to -19. Year totals use their own fixed 30-year
        /// range.
        /// </summary>
        private const Int32 MAXYEARS = 20;

        #endregion Fields

        #region Constructor

        public YieldRS485Service(IRepositoryContextFactory repositoryContextFactory)
        {
            _repositoryContextFactory = repositoryContextFactory;
            // Set here so that calling the abort method before any run never meets a null source.
            cancellationTokenSource = new CancellationTokenSource();
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// The handler receives the device label. If it returns true, every deviating inverter
        /// clock in the current check is set to PC time.
        /// </summary>
        public event Func<string, bool> YieldRs485QuestionSetTime;

        /// <summary>
        /// Unlike the other invokers, this one waits on the UIContext task, so the worker thread
        /// blocks until the UI answers; the closure carries the answer out.
        /// </summary>
        private Boolean InvokeYieldRs485QuestionSetTime(string device)
        {
            bool result = false;
            UIContext.Execute(() => { result = YieldRs485QuestionSetTime(device); }).Wait();
            return result;
        }

        /// <summary>
        /// An upload raises this twice, first with InitializingUpload and then with
        /// StartProcessing. A download raises it once, with InitializingDownload.
        /// </summary>
        public event Action<YieldServiceState> YieldRs485TransmissionStarted;

        /// <summary>
        /// Posted without waiting, so the worker continues while the UI handles it.
        /// </summary>
        private void InvokeYieldRs485TransmissionStarted(YieldServiceState state)
        {
            UIContext.Execute(() => YieldRs485TransmissionStarted(state));
        }

        /// <summary>
        /// Carries a progress value, a device label and a state. The progress is 0 on a device
        /// change, NaN for the year steps, and 100 just before a download saves.
        /// </summary>
        public event Action<Double, string, YieldServiceState> YieldRs485TransmissionProcess;

        private void InvokeYieldRs485TransmissionProcess(double progress, string device, YieldServiceState state)
        {
            UIContext.Execute(() => YieldRs485TransmissionProcess(progress, device, state));
        }

        /// <summary>
        /// Raised once at the end of each run, with Success or an error state.
        /// </summary>
        public event Action<YieldServiceState> YieldRs485TransmissionFinished;

        private void InvokeYieldRs485TransmissionFinished(YieldServiceState state)
        {
            UIContext.Execute(() => YieldRs485TransmissionFinished(state));
        }

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Send Data to RS485-Bus
        /// </summary>
        /// <param name="projectId"></param>
        public void YieldRs485SendToInverter(int projectId, IEnumerable<byte> addressesToProcess)
        {
            // A LongRunning task keeps blocking bus I/O and Thread.Sleep off pool threads. The
            // method returns at once; completion is signalled only through the finished event.
            Task.Factory.StartNew(() =>
            {
                YieldServiceState state = YieldServiceState.InProgress;
                InvokeYieldRs485TransmissionStarted(YieldServiceState.InitializingUpload);
                try
                {
                    // The port opens before the context, and both are disposed on every exit,
                    // including exceptions.
                    using (var communicator = new Communicator(ComPortSelection.Selected, null, 2))
                    {
                        using (var repositoryContext = _repositoryContextFactory.Create())
                        {
                            InvokeYieldRs485TransmissionStarted(YieldServiceState.StartProcessing);
                            cancellationTokenSource = new CancellationTokenSource();
                            // Selects only inverters in the project whose address is in the list
                            // and that already have at least one yield; their yields are loaded
                            // with them.
                            List<DeviceModel> devices = repositoryContext.DeviceRepository
                                .FindIncludeMultiple(i => i.SolarProjectId == projectId && addressesToProcess.Contains(i.Address) && i.IsInverter &&
                                i.Yields.Any(), i => i.Yields).ToList();

                            // Clocks are checked before anything is written. An inverter that does
                            // not answer throws here and ends the run before any upload.
                            Device_Verify_DateTimeSetting(communicator, devices);

                            foreach (DeviceModel device in devices)
                            {
                                var devicemodel = new DeviceEditViewModel(device);
                                InvokeYieldRs485TransmissionProcess(0, devicemodel.ToString(), YieldServiceState.DeviceChanged);
                                // Every exchange that follows is sent to this address, until the
                                // next device sets its own.
                                communicator.Address = device.Address;
                                // Skips a device whose yield collection is null or empty.
                                if (device.Yields == null || !device.Yields.Any()) continue;

                                if (cancellationTokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                // Each ProgressCalculator is given the step number out of three,
                                // so the curve, day and month steps share one device's share of
                                // the progress bar. The year and total steps get no calculator.
                                var progressCalculator1 = new ProgressCalculator(devices, device, 1, 3, 1, 1);
                                WriteDayCurves(communicator, repositoryContext, progressCalculator1, device);

                                if (cancellationTokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                var progressCalculator2 = new ProgressCalculator(devices, device, 2, 3, 1, 1);
                                WriteDayValues(communicator, repositoryContext, progressCalculator2, device);

                                if (cancellationTokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                var progressCalculator3 = new ProgressCalculator(devices, device, 3, 3, 1, 1);
                                WriteMonthValues(communicator, repositoryContext, progressCalculator3, device);

                                if (cancellationTokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                // No cancellation check comes between the year values and the
                                // total, so once the month values are done both are written for
                                // the device.
                                WriteYearValues(communicator, repositoryContext, device);

                                WriteTotal(communicator, repositoryContext, device);
                            }

                            // Also reached after a cancellation break, so an aborted upload
                            // reports Success. The upload path never saves the context.
                            state = YieldServiceState.Success;
                        }
                    }
                }
                catch (RS485CommunicationFoundationException)
                {
                    state = YieldServiceState.RS485CommunicationErrorWhileProcessing;
                }
                catch (Exception)
                {
                    state = YieldServiceState.ApplicationErrorWhileProcessing;
                }
                // Outside the try block, so it runs on the success path and after either catch.
                InvokeYieldRs485TransmissionFinished(state);
            }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }


        /// <summary>
        /// Receive Data from RS485-Bus
        /// </summary>
        /// <param name="projectId"></param>
        public void YieldRs485ReceiveFromInverter(int projectId, IEnumerable<byte> addressesToProcess)
        {
            Task.Factory.StartNew(() =>
            {
                YieldServiceState state = YieldServiceState.InProgress;
                InvokeYieldRs485TransmissionStarted(YieldServiceState.InitializingDownload);
                try
                {
                    using (var communicator = new Communicator(ComPortSelection.Selected, null, 2))
                    {
                        using (var repositoryContext = _repositoryContextFactory.Create())
                        {
                            cancellationTokenSource = new CancellationTokenSource();
                            // Includes inverters and other devices, and does not require existing
                            // yields, because missing yield rows are created below.
                            IList<DeviceModel> devices = repositoryContext.DeviceRepository.Find(i => i.SolarProjectId == projectId && addressesToProcess.Contains(i.Address));

                            // Only inverters are clock-checked, even though other devices are read
                            // as well.
                            Device_Verify_DateTimeSetting(communicator, devices);

                            foreach (DeviceModel device in devices)
                            {
                                // A non-inverter covers four consecutive bus addresses, one for
                                // each yield type index 0 to 3; an inverter uses type 0 only. A
                                // device at address 10 is read at addresses 10, 11, 12 and 13 as
                                // types 0, 1, 2 and 3.
                                int loops = device.IsInverter ? 1 : 4;
                                for (int e = 0; e < loops; e++)
                                {
                                    // This break leaves only the type loop; the check after the
                                    // loop then stops the device loop.
                                    if (cancellationTokenSource.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    var yieldType = (YieldType)e;
                                    // Loads all yields of the device and picks the one with this
                                    // type. Two yields with the same type make SingleOrDefault
                                    // throw.
                                    YieldModel yield = repositoryContext.YieldRepository.Find(i => i.DeviceId == device.Id).SingleOrDefault(i => i.Type == (int)yieldType);
                                    if (yield == null)
                                    {
                                        // A new yield row is saved at once, before any value rows
                                        // that reference it are added.
                                        yield = new YieldModel { TimeStamp = DateTime.Today, Device = device, Type = e };
                                        repositoryContext.YieldRepository.Add(yield);
                                        repositoryContext.SaveChanges();
                                    }

                                    // The byte cast wraps around if the base address plus the
                                    // offset exceeds 255.
                                    communicator.Address = (byte)(device.Address + e);
                                    var devicemodel = new DeviceEditViewModel(device);
                                    string dev = devicemodel.ToString();
                                    // For a multi-address device the label gets a counter, for
                                    // example the label followed by " 2/4 " for the second of four
                                    // addresses.
                                    dev = loops > 1 ? string.Format("{2} {0}/{1} ", e + 1, loops, dev) : dev;
                                    InvokeYieldRs485TransmissionProcess(0, dev, YieldServiceState.DeviceChanged);

                                    // The last two arguments give the address index and the
                                    // address count, so progress also spreads across a device's
                                    // sub-addresses.
                                    var progressCalculator1 = new ProgressCalculator(devices, device, 1, 3, e + 1, loops);
                                    ReadDayCurves(communicator, repositoryContext, progressCalculator1, device, yieldType);

                                    if (cancellationTokenSource.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    var progressCalculator2 = new ProgressCalculator(devices, device, 2, 3, e + 1, loops);
                                    ReadDayValues(communicator, repositoryContext, progressCalculator2, device, yieldType);

                                    if (cancellationTokenSource.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    var progressCalculator3 = new ProgressCalculator(devices, device, 3, 3, e + 1, loops);
                                    ReadMonthValues(communicator, repositoryContext, progressCalculator3, device, yieldType);

                                    if (cancellationTokenSource.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    // The year step reports progress as NaN, because it has no
                                    // calculator.
                                    ReadYearValues(communicator, repositoryContext, device, yieldType);

                                    if (cancellationTokenSource.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    ReadTotal(communicator, repositoryContext, device, yieldType);

                                    // Stamped only after all five steps finish for this type. A
                                    // cancelled type keeps its old stamp, or today's stamp if it
                                    // was just created.
                                    yield.TimeStamp = DateTime.Today;
                                }
                                if (cancellationTokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                            }

                            // Set even after an abort. Rows read before the abort are still saved
                            // below.
                            state = YieldServiceState.Success;
                            // Progress 100 with SavingToDatabase comes before the single
                            // SaveChanges that stores every new and changed row from the read
                            // steps.
                            InvokeYieldRs485TransmissionProcess(100, String.Empty, YieldServiceState.SavingToDatabase);
                            repositoryContext.SaveChanges();
                        }
                    }
                }
                catch (RS485CommunicationFoundationException)
                {
                    state = YieldServiceState.RS485CommunicationErrorWhileProcessing;
                }
                catch (Exception)
                {
                    state = YieldServiceState.ApplicationErrorWhileProcessing;
                }
                InvokeYieldRs485TransmissionFinished(state);
            }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Only signals the source. The running loops stop at their next check, and the finished
        /// event still follows.
        /// </summary>
        public void YieldRs485TransmissionAbort()
        {
            cancellationTokenSource.Cancel();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// For each inverter, reads its clock and, if the user agrees, sets it to PC time. Returns
        /// whether any clock was written.
        /// </summary>
        private Boolean Device_Verify_DateTimeSetting(Communicator communicator, IEnumerable<DeviceModel> devices)
        {
            Boolean datetimeChanged = false;
            // The user is asked at most once per check. The first answer is reused for every later
            // inverter whose clock deviates.
            Boolean ask = true;
            Boolean askResult = true;

            foreach (DeviceModel device in devices.Where(i => i.IsInverter))
            {
                communicator.Address = device.Address;

                if (!communicator.DateTime.Read(d =>
                {
                    // A missing reading, or a drift of more than 60 seconds in either direction,
                    // counts as wrong. A clock 75 seconds behind or ahead both qualify; 45 seconds
                    // does not.
                    if (d == null || Math.Abs((DateTime.Now - d.Value).TotalSeconds) > 60)
                    {
                        if (ask)
                        {
                            askResult = InvokeYieldRs485QuestionSetTime(new DeviceEditViewModel(device).ToString());
                            ask = false;
                        }
                        if (askResult)
                        {
                            // Writes the PC time taken at the moment of writing, not the time the
                            // check started.
                            communicator.DateTime.Write(DateTime.Now);
                            datetimeChanged = true;
                            InvokeYieldRs485TransmissionProcess(0, String.Empty, YieldServiceState.SynchDateTime);
                            // Blocks the worker for ten seconds per corrected inverter, so three
                            // corrected clocks add thirty seconds before the transfer starts.
                            Thread.Sleep(10000);
                        }
                    }
                }))
                {
                    // A read that returns false becomes a generic exception, which the run reports
                    // as an application error.
                    throw new Exception("No Rs485 Response");
                }
            }
            return datetimeChanged;
        }

        /// <summary>
        /// Reads up to 31 daily curves for one address and yield type, updating stored curves in
        /// place and collecting new ones for a single AddRange.
        /// </summary>
        private void ReadDayCurves(Communicator communicator, IRepositoryContext repositoryContext,
           ProgressCalculator progressCalculator, DeviceModel device, YieldType yieldType)
        {
            var newDayCurves = new List<DayCurveModel>();
            int errorcounter = 0;

            // Probes support for the curve at offset -8. An unsupported probe marks the device as
            // gen3, which limits the exchange to the last seven days.
            bool gen3 = !communicator.Yield.Supported_DayCurve(-8);

            for (int days = 0; days > -MAXDAYS; days--)
            {

                DateTime timestamp = DateTime.Today.AddDays(days);
                var result = true;
                var devicemodel = new DeviceEditViewModel(device);
                string devicemodelstring = devicemodel.ToString();
                // Progress uses the count of days handled so far out of 31; offset -5 gives 5 of
                // 31 for this step.
                Double progress = progressCalculator.Calculate(-days, MAXDAYS);

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                // For gen3 devices, offsets -7 to -30 are skipped without bus traffic. The result
                // stays true, so those days report InProgress.
                if (days > -7 || !gen3)
                {
                    result = communicator.Yield.Read_DayCurves(days, values =>
                    {
                        // A stored curve matches only on exact date, device and yield type. More
                        // than one match makes SingleOrDefault throw.
                        DayCurveModel dayCurve = repositoryContext.DayCurveRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id &&
                        i.Yield.Type == (int)yieldType)
                        .SingleOrDefault();
                        // Voltage types are divided by 6 before they are stored, so a read of 1380
                        // becomes 230; other types are stored as read.
                        List<double> newValues = (yieldType == YieldType.AcVoltage || yieldType == YieldType.DcVoltage) ?
                            values.Select(i => i / 6).ToList() : values.ToList();

                        // The existing tracked curve is updated in place and saved later by the
                        // caller's SaveChanges.
                        if (dayCurve != null)
                        {
                            dayCurve.Values = newValues;
                            return;
                        }

                        // Requires exactly one yield of this type on the device's Yields
                        // collection; none or several make Single throw.
                        newDayCurves.Add(new DayCurveModel
                        {
                            TimeStamp = timestamp,
                            Values = newValues,
                            Yield = device.Yields.Single(i => i.Type == (int)yieldType)
                        });
                    });
                }

                // The counter is never reset by a success, so any three failed days in the 31,
                // even if far apart, abort the run.
                if (!result)
                {
                    errorcounter++;
                    if (errorcounter >= 3)
                        throw new Exception("No Rs485 Response");
                }
                InvokeYieldRs485TransmissionProcess(progress, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            }

            // Runs after a cancellation break too, so curves read before the abort are kept.
            repositoryContext.DayCurveRepository.AddRange(newDayCurves);
        }

        /// <summary>
        /// Sends stored day curves for the last 31 days to the current address, subject to the same
        /// gen3 limit as reading.
        /// </summary>
        private void WriteDayCurves(Communicator communicator, IRepositoryContext repositoryContext,
           ProgressCalculator progressCalculator, DeviceModel device)
        {
            int errorcounter = 0;

            bool gen3 = !communicator.Yield.Supported_DayCurve(-8);

            for (int days = 0; days > -MAXDAYS; days--)
            {
                DateTime timestamp = DateTime.Today.AddDays(days);
                var result = true;
                var devicemodel = new DeviceEditViewModel(device);
                string devicemodelstring = devicemodel.ToString();
                Double progress = progressCalculator.Calculate(-days, MAXDAYS);

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                // Takes every day curve of this device for the date, matching on date and device
                // only, and flattens their ten-minute values in enumeration order.
                IEnumerable<YieldValueModel> values = repositoryContext.DayCurveRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id)
                    .SelectMany(i => i.TenMinuteValues);
                // A date with no stored values is skipped with no bus traffic and no progress
                // event.
                if (!values.Any()) continue;

                IEnumerable<double> bufferValues = values.Select(i => i.Value);
                if (days > -7 || !gen3)
                {
                    result = communicator.Yield.Write_DayCurves(days, bufferValues);
                    if (!result && days < 10)
                    {
                        errorcounter++;
                        if (errorcounter >= 3)
                            throw new Exception("No Rs485 Response");
                    }
                }
                InvokeYieldRs485TransmissionProcess(progress, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            }
        }

        /// <summary>
        /// Reads daily values month by month for twelve months and maps each returned value to
        /// consecutive days of that month.
        /// </summary>
        private void ReadDayValues(Communicator communicator, IRepositoryContext repositoryContext,
            ProgressCalculator progressCalculator, DeviceModel device, YieldType yieldType)
        {
            var newDayValues = new List<DayValueModel>();
            int errorcounter = 0;

            for (int monthOffset = 0; monthOffset > -MAXMONTHS; monthOffset--)
            {
                var devicemodel = new DeviceEditViewModel(device);
                string devicemodelstring = devicemodel.ToString();
                Double progress = progressCalculator.Calculate(-monthOffset, MAXMONTHS);

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                bool result = communicator.Yield.Read_DayValues(monthOffset, values =>
                {
                    // The first value belongs to the first of the month at the offset, and each
                    // later value goes to the next day. With offset -1, the third value lands on
                    // the third day of the previous month.
                    DateTime dateOfMonth = DateTime.Today.AddMonths(monthOffset);
                    DateTime timestamp = new DateTime(dateOfMonth.Year, dateOfMonth.Month, 1);
                    values.ToList().ForEach(value =>
                    {
                        // FirstOrDefault tolerates duplicate rows; only the first match is
                        // updated.
                        DayValueModel dayValue = repositoryContext.DayValueRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id &&
                            i.Yield.Type == (int)yieldType).FirstOrDefault();
                        if (dayValue != null)
                        {
                            dayValue.Value = value;
                        }
                        else
                        {
                            newDayValues.Add(new DayValueModel
                            {
                                TimeStamp = timestamp,
                                Value = value,
                                Yield = device.Yields.Single(i => i.Type == (int)yieldType)
                            });
                        }
                        // Moves one day forward per value. More values than the month has days
                        // continue into the following month's dates.
                        timestamp = timestamp.AddDays(1);
                    });
                });

                if (!result)
                {
                    errorcounter++;
                    if (errorcounter >= 3)
                        throw new Exception("No Rs485 Response");
                }
                InvokeYieldRs485TransmissionProcess(progress, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            }

            // Added after the loop, including after a cancellation break.
            repositoryContext.DayValueRepository.AddRange(newDayValues);
        }

        /// <summary>
        /// Sends twelve months of stored daily values, one buffer per month, with zero for each day
        /// that has no stored row.
        /// </summary>
        private void WriteDayValues(Communicator communicator, IRepositoryContext repositoryContext,
            ProgressCalculator progressCalculator, DeviceModel device)
        {
            int errorcounter = 0;

            for (int monthOffset = 0; monthOffset > -MAXMONTHS; monthOffset--)
            {
                var devicemodel = new DeviceEditViewModel(device);
                string devicemodelstring = devicemodel.ToString();
                Double progress = progressCalculator.Calculate(-monthOffset, MAXMONTHS);

                DateTime dateOfMonth = DateTime.Today.AddMonths(monthOffset);
                DateTime firstDayOfMonth = new DateTime(dateOfMonth.Year, dateOfMonth.Month, 1);
                var bufferValues = new List<double>();
                // The buffer holds one entry per calendar day, 28 to 31 entries. Rows match on
                // date and device only, and the first match is used.
                for (int day = 0; day < DateTime.DaysInMonth(dateOfMonth.Year, dateOfMonth.Month); day++)
                {
                    DateTime timestamp = firstDayOfMonth.AddDays(day);
                    DayValueModel dayValue = repositoryContext.DayValueRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id).FirstOrDefault();
                    bufferValues.Add(dayValue != null ? dayValue.Value : 0);
                }


                // Cancellation is checked only after the month's lookups are done, so an abort
                // still costs one month of queries.
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                if (!bufferValues.Any()) continue;

                var result = communicator.Yield.Write_DayValues(monthOffset, bufferValues);

                if (!result)
                {
                    errorcounter++;
                    if (errorcounter >= 3)
                        throw new Exception("No Rs485 Response");
                }

                InvokeYieldRs485TransmissionProcess(progress, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            }
        }

        /// <summary>
        /// Reads monthly values for twenty years, one exchange per year, and maps each returned
        /// value to consecutive months starting in January.
        /// </summary>
        private void ReadMonthValues(Communicator communicator, IRepositoryContext repositoryContext,
            ProgressCalculator progressCalculator, DeviceModel device, YieldType yieldType)
        {
            var newMonthValues = new List<MonthValueModel>();
            int errorcounter = 0;

            for (int yearOffset = 0; yearOffset > -MAXYEARS; yearOffset--)
            {
                var devicemodel = new DeviceEditViewModel(device);
                string devicemodelstring = devicemodel.ToString();
                Double progress = progressCalculator.Calculate(-yearOffset, MAXYEARS);

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                bool result = communicator.Yield.Read_MonthValues(yearOffset, values =>
                {
                    // With offset -2 and twelve values, the values map to January through December
                    // two years before the current one.
                    DateTime dateOfYear = DateTime.Today.AddYears(yearOffset);
                    DateTime firstDayOfYear = new DateTime(dateOfYear.Year, 1, 1);
                    DateTime timestamp = firstDayOfYear;
                    values.ToList().ForEach(value =>
                    {
                        // SingleOrDefault makes duplicate month rows throw, and the run ends as an
                        // application error.
                        MonthValueModel monthValue = repositoryContext.MonthValueRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id &&
                            i.Yield.Type == (int)yieldType).SingleOrDefault();
                        if (monthValue != null)
                        {
                            monthValue.Value = value;
                        }
                        else
                        {
                            newMonthValues.Add(new MonthValueModel
                            {
                                TimeStamp = timestamp,
                                Value = value,
                                Yield = device.Yields.Single(i => i.Type == (int)yieldType)
                            });
                        }
                        // Moves one month forward per value, so more than twelve values continue
                        // into the next year.
                        timestamp = timestamp.AddMonths(1);
                    });
                });

                if (!result)
                {
                    errorcounter++;
                    if (errorcounter >= 3)
                        throw new Exception("No Rs485 Response");
                }
                InvokeYieldRs485TransmissionProcess(progress, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            }

            repositoryContext.MonthValueRepository.AddRange(newMonthValues);
        }

        /// <summary>
        /// Sends twenty years of stored monthly values, one twelve-entry buffer per year.
        /// </summary>
        private void WriteMonthValues(Communicator communicator, IRepositoryContext repositoryContext,
            ProgressCalculator progressCalculator, DeviceModel device)
        {
            int errorcounter = 0;

            for (int yearOffset = 0; yearOffset > -MAXYEARS; yearOffset--)
            {
                var devicemodel = new DeviceEditViewModel(device);
                string devicemodelstring = devicemodel.ToString();
                Double progress = progressCalculator.Calculate(-yearOffset, MAXYEARS);

                if (cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                var bufferValues = new List<double>();
                // Always twelve entries, January through December, with zero where no row is
                // stored. Rows match on date and device only.
                for (int month = 0; month < MAXMONTHS; month++)
                {
                    DateTime dateOfYear = DateTime.Today.AddYears(yearOffset);
                    DateTime firstDayOfYear = new DateTime(dateOfYear.Year, 1, 1);
                    DateTime timestamp = firstDayOfYear.AddMonths(month);
                    MonthValueModel monthValue = repositoryContext.MonthValueRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id).SingleOrDefault();
                    bufferValues.Add(monthValue != null ? monthValue.Value : 0);
                }
                if (!bufferValues.Any()) continue;

                var result = communicator.Yield.Write_MonthValues(yearOffset, bufferValues);
                if (!result)
                {
                    errorcounter++;
                    if (errorcounter >= 3)
                        throw new Exception("No Rs485 Response");
                }

                InvokeYieldRs485TransmissionProcess(progress, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            }
        }

        /// <summary>
        /// Reads the yearly totals in one exchange and maps them so that the last value belongs to
        /// the current year.
        /// </summary>
        private void ReadYearValues(Communicator communicator, IRepositoryContext repositoryContext,
            DeviceModel device, YieldType yieldType)
        {
            var newYearValues = new List<YearValueModel>();
            var devicemodel = new DeviceEditViewModel(device);
            string devicemodelstring = devicemodel.ToString();

            // A single exchange with no failure counter. A failure only shows in the reported
            // state, and the run goes on to the total.
            var result = communicator.Yield.Read_YearValues(values =>
            {
                // The first value maps to January 1 of the year count-minus-one years back. With
                // 20 values, it lands nineteen years before the current year and the last value
                // lands in the current year.
                DateTime dateOfYear = DateTime.Today.AddYears(-values.Count() + 1);
                DateTime firstDayOfYear = new DateTime(dateOfYear.Year, 1, 1);
                DateTime timestamp = firstDayOfYear;

                values.ToList().ForEach(value =>
                {
                    YearValueModel yearValue = repositoryContext.YearValueRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id &&
                        i.Yield.Type == (int)yieldType).SingleOrDefault();
                    if (yearValue != null)
                    {
                        yearValue.Value = value;
                    }
                    else
                    {
                        newYearValues.Add(new YearValueModel
                        {
                            TimeStamp = timestamp,
                            Value = value,
                            Yield = device.Yields.Single(i => i.Type == (int)yieldType)
                        });
                    }
                    timestamp = timestamp.AddYears(1);
                });
            });
            InvokeYieldRs485TransmissionProcess(Double.NaN, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);
            repositoryContext.YearValueRepository.AddRange(newYearValues);
        }

        /// <summary>
        /// Sends 30 yearly totals to the current address in one exchange, oldest first.
        /// </summary>
        private void WriteYearValues(Communicator communicator, IRepositoryContext repositoryContext, DeviceModel device)
        {
            var newYearValues = new List<YearValueModel>();
            var devicemodel = new DeviceEditViewModel(device);
            string devicemodelstring = devicemodel.ToString();

            DateTime dateOfYear = DateTime.Today.AddYears(0);
            DateTime firstDayOfYear = new DateTime(dateOfYear.Year, 1, 1);
            var bufferValues = new List<double>();
            // Offsets -29 to 0 give 30 entries, ending with the current year, with zero for any
            // year that has no stored row.
            for (int yearOffset = -29; yearOffset <= 0; yearOffset++)
            {
                DateTime timestamp = firstDayOfYear.AddYears(yearOffset);
                YearValueModel yearValue = repositoryContext.YearValueRepository.Find(i => i.TimeStamp == timestamp && i.Yield.Device.Id == device.Id).SingleOrDefault();
                bufferValues.Add(yearValue != null ? yearValue.Value : 0);
            }

            if (!bufferValues.Any()) return;

            // A failure is reported only through the progress state and is not counted toward an
            // abort.
            var result = communicator.Yield.Write_YearValues(bufferValues);
            InvokeYieldRs485TransmissionProcess(Double.NaN, devicemodelstring, result ? YieldServiceState.InProgress : YieldServiceState.RS485CommunicationErrorWhileProcessing);

            repositoryContext.YearValueRepository.AddRange(newYearValues);
        }

        /// <summary>
        /// Stores the device's total on the tracked yield row of this type; the download's final
        /// SaveChanges stores it.
        /// </summary>
        private void ReadTotal(Communicator communicator, IRepositoryContext repositoryContext, DeviceModel device, YieldType yieldType)
        {
            communicator.Yield.Read_Total(value =>
            {
                YieldModel yield = repositoryContext.YieldRepository.Find(i => i.Device.Id == device.Id && i.Type == (int)yieldType).SingleOrDefault();
                // A missing yield row throws from inside the callback.
                if (yield == null) throw new NullReferenceException("yield");
                yield.Total = value;
            });
        }

        /// <summary>
        /// Sends the stored total for the device, or 0 when no yield row exists.
        /// </summary>
        private void WriteTotal(Communicator communicator, IRepositoryContext repositoryContext, DeviceModel device)
        {
            // Matches on the device only. A device with more than one yield row makes
            // SingleOrDefault throw.
            YieldModel yield = repositoryContext.YieldRepository.Find(i => i.Device.Id == device.Id).SingleOrDefault();
            communicator.Yield.Write_Total(yield != null ? yield.Total : 0);
        }

        #endregion Private Methods
    }
}
