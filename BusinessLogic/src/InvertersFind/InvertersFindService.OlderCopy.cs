/*
 * Scans bus addresses for inverters on a background task and adds each inverter found to the
 * project database. It then reads each inverter's yield counters into device data rows, and
 * finally updates the expected scan duration in the software configuration. The scan sends one
 * flood command per address and repeats it up to the configured retry count, gathering every reply
 * in _foundDevices. The storing steps then run over that array. Failures raise InvertersFindError
 * and lead to WithErrors. InvertersFindShow polls the first 20 stored devices every 5 s until
 * cancelled.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using System.Threading;
using System.Threading.Tasks;

using DatabaseLayer;
using BusinessLogic.Services.ComPort;
using contracts.BusinessContracts;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using Jalvalio.InverterCommunication;

namespace BusinessLogic.Services.InvertersFind {
    public class InvertersFindService : IInvertersFindService {
        #region fields

        /// <summary>
        /// Set to null at the start of each run and grown by every read during the scan. Both
        /// storing steps walk it afterwards.
        /// </summary>
        private InverterInfo[] _foundDevices;
        /// <summary>
        /// Replaced inside the background task at the start of each run. InvertersFindAbort and
        /// InvertersFindShow both use whichever source is current.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        #endregion

        #region constructor

        public InvertersFindService() {
        }

        #endregion

        #region event handling

        public event Action InvertersFindStarted;
        private void InvokeInvertersFindStarted() {
            UIContext.Execute(() => this.InvertersFindStarted());
        }

        public event Action<string, double, InvertersFindProgressState> InvertersFindProgress;
        private void InvokeInvertersFindProgress(string searchText, double progressState, InvertersFindProgressState state) {
            UIContext.Execute(() => this.InvertersFindProgress(searchText, progressState, state));
        }

        public event Func<bool> Question_UsedRealDeviceData;
        private Boolean InvokeQuestion_UsedRealDeviceData() {
            // Runs the question handler on the UI context and hands its answer back to the
            // background task.
            return UIContext.Execute(() => { return this.Question_UsedRealDeviceData(); });
        }

        public event Action<InvertersFindFinishedState> InvertersFindFinished;
        private void InvokeInvertersFindFinised(InvertersFindFinishedState state) {
            UIContext.Execute(() => this.InvertersFindFinished(state));
        }

        public event Action<InverterFindServiceError> InvertersFindError;
        private void InvokeInvertersFindError(InverterFindServiceError error) {
            UIContext.Execute(() => InvertersFindError(error));
        }

        public event Func<bool> InvertersFindQuestionDeleteMissingInverters;
        public bool InvokeInvertersFindQuestionDeleteMissingInverters() {
            return UIContext.Execute(() => this.InvertersFindQuestionDeleteMissingInverters());
        }

        #endregion

        /// <summary>
        /// Returns at once; results arrive through the events. solarProjectId picks the database
        /// that found devices are written to.
        /// </summary>
        public void InvertersFind(int solarProjectId, Color[] colorPalette) {
            Task.Factory.StartNew(() => {
                bool hasErrors = false;
                InvokeInvertersFindStarted();
                _cancellationTokenSource = new CancellationTokenSource();
                _foundDevices = null;
                // The service edition scans addresses 1 to 250, the others 1 to 100.
                int maxNrOfAddressesToScan = SoftwareConfiguration.ProductType == ProductTypes.ServiceSoftare ? 250 : 100;
                InverterInformationEuropeProvider.Instance.Init(OemTypes.Jalvalio);

                try {
                    using(var floodingCommunicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                        // usually when flooding, you would send all commands at once
                        // however here we want feedback for each address to give the user an indication for program activity
                        // so the flooding is done one address per command

                        for(var outerCounter = 1; outerCounter <= maxNrOfAddressesToScan; outerCounter++) {
                            // The progress value is the address number, not a percent. Example:
                            // address 17 of 100 shows "17 --- / 100" with value 17.
                            InvokeInvertersFindProgress(string.Format("{0} --- / {1}", outerCounter, maxNrOfAddressesToScan), outerCounter, InvertersFindProgressState.Working);

                            // An address gets up to CommunicationNrOfRetries attempts. The first
                            // attempt that returns any device ends them.
                            for(var find = 1; find <= SoftwareConfiguration.CommunicationNrOfRetries; find++) {

                                floodingCommunicator.Flooding.FloodNodes(new byte[] { (byte)(outerCounter) }, SoftwareConfiguration.FindDevicesResponseWaitTimeMs);

                                // Each read is appended, so after the loop the list holds the
                                // devices of every address; the database step below stores them.
                                var readDevices = floodingCommunicator.Information.Read();
                                // Concat makes a new array on every attempt, so devices from
                                // earlier addresses are kept.
                                _foundDevices = (_foundDevices ?? new InverterInfo[0]).Concat(readDevices).ToArray();
                                if(readDevices.Length > 0) {
                                    InvokeInvertersFindProgress(string.Format("{0} {1} ({2} / {3})", outerCounter, readDevices.First<InverterInfo>().Description, find, SoftwareConfiguration.CommunicationNrOfRetries), outerCounter, InvertersFindProgressState.Working);
                                    break;
                                }
                                // Checked only after an attempt that found nothing, so an abort
                                // takes effect between attempts or between addresses.
                                if(_cancellationTokenSource.IsCancellationRequested) {
                                    break;
                                }
                            }

                            // Raising Aborted does not end the task. The storing steps below still
                            // run with the devices found so far.
                            if(_cancellationTokenSource.IsCancellationRequested) {
                                InvokeInvertersFindFinised(InvertersFindFinishedState.Aborted);
                                break;
                            }
                        }

                        // Add infos to database
                        try {
                            int index = 0;
                            using(var dbAccess = new DbAccess(solarProjectId)) {
                                ModelRepository deviceRepository = dbAccess.GetModelRepository();

                                var deviceIndex = 0;
                                foreach(var device in _foundDevices) {
                                    // Maps the reported device type and software version, narrowed
                                    // to oemType and byte, to the inverter information whose
                                    // control model type becomes the stored Type.
                                    contracts.datacontracts.models.common.InverterInformation infos = InverterInformationEuropeProvider.Instance.Get((oemType) device.nDeviceType, (byte) device.nSoftwareVersion);
                                    // Version is stored as device type and software version joined
                                    // by '-'. Example: type 3 and version 12 give "3-12".
                                    var dev = new DatabaseLayer.Device() {
                                        Address = device.Address,
                                        Type = (InverterPowerTypes)infos.controlModelType,
                                        Version = device.nDeviceType.ToString() + "-" + device.nSoftwareVersion.ToString(),
                                        ConnectionStatusPower = device.ConnectedToPower,
                                        ConnectionStatusData = device.ConnectedToData,
                                        StringCount = device.NrOfMppTrackers,
                                        State = 0,
                                        FoundOnAddressScan = true
                                    };

                                    // Rows are only staged here. The single SubmitChanges after
                                    // the loop writes them all, so a failure before it stores
                                    // none.
                                    deviceRepository.Add(dev);

                                    InvokeInvertersFindProgress(string.Format("{0} : #{1}", deviceIndex++, device.Address), index++, InvertersFindProgressState.Working);
                                }

                                deviceRepository.SubmitChanges();

                                // Reports the Finished state with the maximum address count as its
                                // value, so the progress display ends full.
                                InvokeInvertersFindProgress("Writing data to database...", maxNrOfAddressesToScan, InvertersFindProgressState.Finished);
                            }
                        } catch(Exception) {
                            InvokeInvertersFindError(InverterFindServiceError.DatabaseError);
                            hasErrors = true;
                        }
                    }
                } catch(Exception) {
                    InvokeInvertersFindError(InverterFindServiceError.ComError);
                    hasErrors = true;
                }

                // Resets the progress display before the yield step starts its own count.
                InvokeInvertersFindProgress("", 0, InvertersFindProgressState.Initialize);

                // Start reading yield data for found inverters
                if(this._foundDevices != null && this._foundDevices.Length > 0) {
                    try {
                        using(var dbAccess = new DbAccess(solarProjectId)) {
                            int index = 0;

                            using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                                ModelRepository uowM = dbAccess.GetModelRepository();

                                foreach(var device in _foundDevices) {
                                    // The address is narrowed to a byte without an overflow check.
                                    communicator.Address = unchecked((byte)device.Address);
                                    communicator.Flooding.Unflood();

                                    // Devices that are not connected, or that come after an abort,
                                    // are skipped without reading.
                                    if(communicator.Connected && _cancellationTokenSource.IsCancellationRequested == false) {
                                        InvokeInvertersFindProgress("Yield data " + device.Address, index++, InvertersFindProgressState.Working);

                                        // Five yield blocks are read. Tracker i (starting at 1)
                                        // takes the 16-bit little-endian value at byte offset i*2,
                                        // so tracker 1 uses bytes 2 and 3.
                                        byte[] yieldDay = communicator.YieldData.ReadSingle(YieldRequest.YieldToday);
                                        byte[] yieldMonth = communicator.YieldData.ReadSingle(YieldRequest.YieldMonth);
                                        byte[] yieldYear = communicator.YieldData.ReadSingle(YieldRequest.YieldYear);
                                        byte[] yieldTotal = communicator.YieldData.ReadSingle(YieldRequest.YieldTotal);
                                        byte[] op = communicator.YieldData.ReadSingle(YieldRequest.OperationHours);

                                        for(byte i = 1; i <= device.NrOfMppTrackers; i++) {
                                            // Multiplying by 1000 and then dividing by 1000
                                            // cancels out, so each value is the raw count divided
                                            // by 3600. Example: 7200 gives 2.0.
                                            double energyDayValue = BitConverter.ToUInt16(yieldDay, i * 2) * 1000.0 / 3600.0 / 1000.0;
                                            double energyMonthValue = BitConverter.ToUInt16(yieldMonth, i * 2) * 1000.0 / 3600.0 / 1000.0;
                                            double energyYearValue = BitConverter.ToUInt16(yieldYear, i * 2) * 1000.0 / 3600.0 / 1000.0;
                                            double energyTotalValue = BitConverter.ToUInt16(yieldTotal, i * 2) * 1000.0 / 3600.0 / 1000.0;
                                            // Operation hours leave out the factor 1000 and come
                                            // out as raw / 3600 / 1000. Example: 36000 gives 0.01.
                                            double operationHoursValue = BitConverter.ToUInt16(op, i * 2) / 3600.0 / 1000.0;

                                            DatabaseLayer.Device dbDevice = uowM.GetDeviceByAddress(unchecked((int)device.Address));

                                            if(dbDevice != null) {
                                                // First() needs at least one DeviceData row. With
                                                // none it throws, and the catch below reports that
                                                // as DatabaseError.
                                                DatabaseLayer.DeviceData localDeviceDataItemDb = dbDevice.DeviceData.First();

                                                // Trackers 1 to 4 fill slots 0 to 3 of the first
                                                // data row. A higher tracker adds a new row with its
                                                // values in slot 0 and the MpptString of the first
                                                // row.
                                                switch(i) {
                                                    case 1:
                                                        localDeviceDataItemDb.YieldDay0 = energyDayValue;
                                                        localDeviceDataItemDb.YieldMonth0 = energyMonthValue;
                                                        localDeviceDataItemDb.YieldYear0 = energyYearValue;
                                                        localDeviceDataItemDb.YieldTotal0 = energyTotalValue;
                                                        localDeviceDataItemDb.OperationHours0 = operationHoursValue;
                                                        break;
                                                    case 2:
                                                        localDeviceDataItemDb.YieldDay1 = energyDayValue;
                                                        localDeviceDataItemDb.YieldMonth1 = energyMonthValue;
                                                        localDeviceDataItemDb.YieldYear1 = energyYearValue;
                                                        localDeviceDataItemDb.YieldTotal1 = energyTotalValue;
                                                        localDeviceDataItemDb.OperationHours1 = operationHoursValue;
                                                        break;
                                                    case 3:
                                                        localDeviceDataItemDb.YieldDay2 = energyDayValue;
                                                        localDeviceDataItemDb.YieldMonth2 = energyMonthValue;
                                                        localDeviceDataItemDb.YieldYear2 = energyYearValue;
                                                        localDeviceDataItemDb.YieldTotal2 = energyTotalValue;
                                                        localDeviceDataItemDb.OperationHours2 = operationHoursValue;
                                                        break;
                                                    case 4:
                                                        localDeviceDataItemDb.YieldDay3 = energyDayValue;
                                                        localDeviceDataItemDb.YieldMonth3 = energyMonthValue;
                                                        localDeviceDataItemDb.YieldYear3 = energyYearValue;
                                                        localDeviceDataItemDb.YieldTotal3 = energyTotalValue;
                                                        localDeviceDataItemDb.OperationHours3 = operationHoursValue;
                                                        break;

                                                    default:
                                                        var deviceData = new DatabaseLayer.DeviceData() {
                                                            DeviceId = unchecked((int)dbDevice.Id),
                                                            MpptString = dbDevice.DeviceData.First().MpptString,
                                                            YieldDay0 = energyDayValue,
                                                            YieldMonth0 = energyMonthValue,
                                                            YieldYear0 = energyYearValue,
                                                            YieldTotal0 = energyTotalValue,
                                                            OperationHours0 = operationHoursValue
                                                        };
                                                        if(dbDevice.DeviceData.Count == 0) {
                                                            dbDevice.DeviceData.Add(deviceData);
                                                        } else {
                                                            dbDevice.DeviceData.Add(deviceData);
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                        // Writes the changes of one device after all its trackers
                                        // are done.
                                        uowM.SubmitChanges();
                                    }
                                    // After an abort the task returns here. That skips the
                                    // duration update and the final finished event.
                                    if(_cancellationTokenSource.IsCancellationRequested) {
                                        InvokeInvertersFindFinised(InvertersFindFinishedState.Aborted);
                                        return;
                                    }
                                }
                            }
                        }
                    } catch(Exception) {
                        InvokeInvertersFindError(InverterFindServiceError.DatabaseError);
                        hasErrors = true;
                    }
                }

                // Works out the scan duration. percent = retries / maximum retries; above 1 it
                // becomes 0, otherwise FindDevicesRetryCountAbort is subtracted. Example: 3 of 6
                // retries gives 0.5; minus 0.1 gives 0.4. With a maximum of 120 s and a minimum of
                // 60 s that gives 120 - 60*0.4 = 96 s.
                double percent = SoftwareConfiguration.CommunicationNrOfRetries * 1.0d / SoftwareConfiguration.FindDevicesRetryCountMaxValue;
                if(percent > 1) {
                    percent = 0;
                } else {
                    percent -= SoftwareConfiguration.FindDevicesRetryCountAbort;
                }
                int duration = SoftwareConfiguration.FindDevicesDurationMaxSec - (int)((float)(SoftwareConfiguration.FindDevicesDurationMaxSec - SoftwareConfiguration.FindDevicesDurationMinSec) * percent);
                // Splits the seconds into minutes and seconds. Example: 96 becomes 1 min 36 s.
                SoftwareConfiguration.FindDevicesDurationWhenRetryCount = new TimeSpan(0, duration / 60, duration % 60);

                InvokeInvertersFindFinised(hasErrors ? InvertersFindFinishedState.WithErrors : InvertersFindFinishedState.Finished);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Cancellation is checked between retries, between addresses and between yield devices, so
        /// the current command always finishes first.
        /// </summary>
        public void InvertersFindAbort() {
            _cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Loops on the thread pool, reading at most 20 devices from a new database access each
        /// pass and passing their addresses to YieldDataShow. The palette needs an entry at index
        /// Type+1 for every device type.
        /// </summary>
        public void InvertersFindShow(int solarProjectId, Color[] colorPalette) {
            Task.Factory.StartNew(() => {
                while(true) {
                    using(var dbAccess = new DbAccess(solarProjectId)) {
                        ModelRepository uowM = dbAccess.GetModelRepository();

                        var deviceList = uowM.GetQueryable<DatabaseLayer.Device>().Take(20).Select(dev => new InverterGraphicModel {
                            Color = colorPalette[(int)dev.Type+1].ToString(),
                            Address = dev.Address
                        }).ToList();

                        InvokeYieldDataShow(deviceList.ConvertAll(dev => dev.Address));

                        // The sleep comes before the cancellation check, so a stop takes up to 5 s
                        // to be noticed.
                        Thread.Sleep(5000);

                        if(_cancellationTokenSource.IsCancellationRequested) {
                            break;
                        }
                    }
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        public event Action<List<int>> YieldDataShow;
        private void InvokeYieldDataShow(List<int> plantList) {
            UIContext.Execute(() => this.YieldDataShow(plantList));
        }
    }
}
