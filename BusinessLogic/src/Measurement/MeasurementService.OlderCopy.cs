/*
 * Runs a diagnosis measurement on each selected inverter on a background task. For each one it
 * starts the measurement, polls until the device reports it done, caches and reads all measurement
 * messages with retries, decodes calibration and raw input bytes, has the communicator calculate
 * values, builds a MeasurementModel, and adds a MeasuredData row to the project repository. Each
 * device's progress share is split in two halves: the waiting loop adds up to one half, and
 * storing adds the other. Any exception clears all results and ends with Error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Threading;
using System.Threading.Tasks;

using DatabaseLayer;
using BusinessLogic.Services.ComPort;

using Jalvalio.InverterCommunication;

using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

using DiagnosisMeasurementSubMessage = Jalvalio.InverterCommunication.Measurement.DiagnosisMeasurementSubMessage;

namespace BusinessLogic.Services.Measurement
{
    public class MeasurementService : IMeasurementService
    {
        #region fields
        /// <summary>
        /// Created in the constructor so that MeasurementAbort never finds null. Each run replaces
        /// it once its communicator is open.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// _deviceProgress is the overall percent sent with every progress event. It grows across
        /// all devices and is reset only when a run starts.
        /// </summary>
        private double _totalProgress, _deviceProgress, _measurementProgress;
        /// <summary>
        /// Example: 4 addresses give 25 percent per device.
        /// </summary>
        private double _deviceProgressPart;

        #endregion

        #region constructor

        public MeasurementService() {
            _cancellationTokenSource = new CancellationTokenSource();
        }

        #endregion

        #region event handling

        public event Action MeasurementStarted;
        private void InvokeMeasurementStarted() {
            UIContext.Execute(() => this.MeasurementStarted());
        }

        public event Action<float, string, MeasurementServiceState> MeasurementProgress;
        private void InvokeMeasurementProgress(float progressPercentage, string displayText, MeasurementServiceState state) {
            UIContext.Execute(() => this.MeasurementProgress(progressPercentage, displayText, state));
        }

        public event Action<List<MeasurementModel>, MeasurementServiceState> MeasurementFinished;
        private void InvokeMeasurementFinished(List<MeasurementModel> measurementResult, MeasurementServiceState state) {
            UIContext.Execute(() => this.MeasurementFinished(measurementResult, state));
        }


        #endregion

        /// <summary>
        /// Returns at once; results arrive through MeasurementFinished as a new list copied from
        /// the collection.
        /// </summary>
        public void MeasurementStart(int projectId, IEnumerable<byte> addressesToProcess) {
            Task.Factory.StartNew(() => {
                MeasurementServiceState state = MeasurementServiceState.Process;

                InvokeMeasurementStarted();

                ObservableCollection<MeasurementModel> measurementResult = new ObservableCollection<MeasurementModel>();

                // An empty selection finishes with EmptyList and an empty result, without opening
                // the port.
                if(!addressesToProcess.Any()) {
                    InvokeMeasurementFinished(new List<MeasurementModel>(measurementResult), MeasurementServiceState.EmptyList);
                    return;
                }

                try {
                    using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                        _deviceProgress = _totalProgress = _measurementProgress = 0;
                        _cancellationTokenSource = new CancellationTokenSource();

                        _deviceProgressPart = 100.0/addressesToProcess.Count();

                        foreach(var address in addressesToProcess) {

                            if(_cancellationTokenSource.IsCancellationRequested) {
                                state = MeasurementServiceState.Aborted;
                                break;
                            }

                            communicator.Address = address;
                            string displayText = "#" + address;

                            // Send measurement command to device
                            if(!communicator.Measurement.MeasurementStart() && !_cancellationTokenSource.IsCancellationRequested) {
                                throw new Exception("measurement start not successfull!");
                            }

                            // The device's waiting time is used, or 16000 ms if it reports 0. The
                            // poll count is that time divided by 100. Example: 16000 ms gives 160
                            // polls.
                            int waitingTime = (communicator.Measurement.WaitingTimeMs != 0) ? communicator.Measurement.WaitingTimeMs : 16000;
                            int waitingTimeIncrements = waitingTime / 100;
                            bool running = true;
                            // Each pass of the outer loop adds one progress step and then polls up
                            // to waitingTimeIncrements times. The loop ends when the device
                            // reports it is done or when an abort is requested.
                            while(running) {

                                if(_cancellationTokenSource.IsCancellationRequested) {
                                    state = MeasurementServiceState.Aborted;
                                    break;
                                }

                                // Example with 4 devices and 16000 ms: 25 / 2 / (16000 / 160) =
                                // 0.125 percent per pass.
                                _deviceProgress += _deviceProgressPart / 2 / (waitingTime / waitingTimeIncrements);
                                InvokeMeasurementProgress((float)_deviceProgress, displayText + " MSR WAIT", MeasurementServiceState.Process);

                                for(int i = 0; i < waitingTimeIncrements && running; i++) {
                                    if(_cancellationTokenSource.IsCancellationRequested) {
                                        state = MeasurementServiceState.Aborted;
                                        break;
                                    }

                                    // Sleeps waitingTime / waitingTimeIncrements ms per
                                    // poll, which is 100 ms for the 16000 ms example.
                                    Thread.Sleep(waitingTime / waitingTimeIncrements);
                                    // A false state means the device has finished measuring.
                                    if(communicator.Measurement.MeasurementState() == false) {
                                        running = false;
                                        break;
                                    }
                                }
                                InvokeMeasurementProgress((float)_deviceProgress, displayText + " MSR DONE", MeasurementServiceState.Process);
                            }

                            // Cache data and read not cached
                            communicator.Measurement.MeasurementCache();

                            // Up to 5 read attempts, 500 ms apart; the first success ends the
                            // loop. After 5 failures the measurement ends with Error.
                            bool readDone = false;
                            for(var progressIndex = 1; progressIndex<=5; ++progressIndex) {
                                InvokeMeasurementProgress((float)_deviceProgress, displayText + " MSR READ ("+ progressIndex + "/5)", MeasurementServiceState.NextAddress);
                            
                                try {
                                    // A false result while an abort is pending counts as done. Any
                                    // exception counts as a failed attempt.
                                    if(!communicator.Measurement.MeasurementReadAll() && !_cancellationTokenSource.IsCancellationRequested) {
                                        throw new Exception("Measurement not successfull!");
                                    }
                                    readDone = true;
                                    break;
                                } catch {
                                    Thread.Sleep(500);
                                }
                            }
                            if(!readDone) {
                                state = MeasurementServiceState.Error;
                                throw new Exception("Measurement not successfull!");
                            }

                            InvokeMeasurementProgress((float)_deviceProgress, displayText + " MSR SAVE", MeasurementServiceState.NextAddress);

                            // The decoding below reads fixed byte offsets in messages 3 to 9, so
                            // those messages must be present.
                            var messageList = communicator.Measurement.Messages;

                            // First Calculate Rx value for Current measurement
                            ushort temp;
                            var rectifier = new Rectifier();
                            // Calibration values for the rectifier calculation come from messages
                            // 3 and 4.
                            rectifier.AddAdr1V2 = messageList[4].Data[6];
                            rectifier.AIN1_ofs = messageList[3].Data[5];
                            rectifier.AIN2_ofs = messageList[3].Data[6];
                            rectifier.AIN4_ofs = messageList[3].Data[7];
                            rectifier.AIN3_ofs = messageList[3].Data[8];
                            // The load resistance is 11 bits: Data[9] is the low byte and the low
                            // 3 bits of Data[10] are bits 8 to 10. The value is then divided by
                            // 10. Example: 0x2C and 0x01 give 300, which becomes 30.0.
                            temp = messageList[5].Data[9];
                            temp |= (ushort)((messageList[5].Data[10] & 0x07) << 8);
                            rectifier.LoadResistance = (float)(temp / 10.0);

                            aIdata aidata = new aIdata();
                            // AIN1 and AIN2 are 16-bit little-endian values from bytes 0 to 3.
                            // AIN4 and AIN3 are single bytes 4 and 5, in that order.
                            aidata.AIN1_raw = messageList[4].Data[0];
                            aidata.AIN1_raw |= (int)(messageList[4].Data[1] << 8);
                            aidata.AIN2_raw = messageList[4].Data[2];
                            aidata.AIN2_raw |= (int)(messageList[4].Data[3] << 8);
                            aidata.AIN4_raw = messageList[4].Data[4];
                            aidata.AIN3_raw = messageList[4].Data[5];

                            InvokeMeasurementProgress((float)_deviceProgress, displayText + " MSR CALC", MeasurementServiceState.Process);

                            // The communicator turns the calibration and raw input data into the
                            // values copied into the model below.
                            CalculatedData calcData = communicator.Measurement.Calc(rectifier, aidata);

                            // Add data to datatable

                            MeasurementModel meas = new MeasurementModel();

                            meas.GridMeter.VGridRMS = (float)calcData.VGridRMS;
                            meas.GridMeter.FGrid = (float)calcData.FGrid;
                            meas.GridMeter.IGridRMS = (float)calcData.IGridRMS;
                            meas.GridMeter.PGrid = (float)calcData.Pgrid;

                            meas.MpptSystem.VPV = (float)calcData.VPV_MPPT_SYS;
                            meas.MpptSystem.VStart = (float)calcData.VStart;
                            meas.MpptSystem.VMin = (float)calcData.VMIN;

                            // The string switches are bits 11 to 14 of the 16-bit word Data[11]<<8
                            // | Data[10], one bit per string. Example: a word of 0x1800 turns
                            // strings 0 and 1 On.
                            ushort mask = 0x0800;
                            for(int i = 0; i < 4; i++) {
                                meas.MpptString[i].VPV = (float)calcData.VPV_MPPT_STR[i];
                                meas.MpptString[i].IPV = (float)calcData.IPV_MPPT_STR[i];

                                meas.MpptString[i].In =
                                   (((messageList[5].Data[11] << 8 | messageList[5].Data[10]) & mask) > 0) ? "On" : "Off";
                                mask <<= 1;

                                ulong localTemp;

                                // Each yield is a 40-bit value put together from bytes spread over
                                // several messages, high byte first, held in a 64-bit value.
                                localTemp = (uint)(messageList[8].Data[12 + 2 * i] << 8);
                                localTemp |= messageList[7].Data[4 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[7].Data[3 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[6].Data[6 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[6].Data[5 + 2 * i];

                                // Multiplying by 1000 and then dividing by 1000 cancels out, so
                                // the yield is the raw value divided by 3600. Example: 36000 gives
                                // 10.
                                meas.MpptString[i].YieldTotal = localTemp * 1000.0 / 3600.0 / 1000.0;

                                // For string i the year yield takes, from high byte to low,
                                // message 8 bytes 4+2i and 3+2i, then message 7 bytes 12+2i, 11+2i
                                // and 10+2i.
                                localTemp = (uint)(messageList[8].Data[4 + 2 * i] << 8);
                                localTemp |= messageList[8].Data[3 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[7].Data[12 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[7].Data[11 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[7].Data[10 + 2 * i];

                                meas.MpptString[i].YieldYear = localTemp * 1000.0 / 3600.0 / 1000.0;

                                // The month yield ends with message 8 byte 12+2i, the same byte
                                // that starts the total yield above.
                                localTemp = (uint)(messageList[9].Data[6 + 2 * i] << 8);
                                localTemp |= messageList[9].Data[5 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[9].Data[4 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[9].Data[3 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[8].Data[12 + 2 * i];

                                meas.MpptString[i].YieldMonth = localTemp * 1000.0 / 3600.0 / 1000.0;

                                // In the day yield the upper three bytes move by one per string
                                // and the lower two by two per string.
                                localTemp = (uint)(messageList[9].Data[14 + i] << 8);
                                localTemp |= messageList[9].Data[13 + i];
                                localTemp <<= 8;
                                localTemp |= messageList[9].Data[12 + i];
                                localTemp <<= 8;
                                localTemp |= messageList[9].Data[10 + 2 * i];
                                localTemp <<= 8;
                                localTemp |= messageList[9].Data[9 + 2 * i];

                                meas.MpptString[i].YieldDay = localTemp * 1000.0 / 3600.0 / 1000.0;
                            }

                            measurementResult.Add(meas);



                            // Store result in database
                            var db = new DbAccess(projectId);
                            var uow = db.GetModelRepository();
                            var measureDevice = new MeasuredData {
                                CosPhi = meas.GridMeter.CosPhi,
                                FGrid = meas.GridMeter.FGrid,
                                GridLimitFactor = meas.GridMeter.GridLimitFactor,
                                IGridRMS = meas.GridMeter.IGridRMS,
                                PGrid = meas.GridMeter.PGrid,
                                PMax = meas.GridMeter.PMax,
                                PSumGrid = meas.GridMeter.PSumGrid,
                                VGridRMS = meas.GridMeter.VGridRMS,
                                VGridRMS_dt1m = meas.GridMeter.VGridRMS_dt1m,
                                VGridRMS_dt10m = meas.GridMeter.VGridRMS_dt10m,
                                PSumGrid_yesterday = meas.GridMeter.PSumGrid_yesterday,
                                MpptString0 = meas.MpptString[0].In == "On" ? true : false,
                                IPV0 = meas.MpptString[0].IPV,
                                Irradiation0 = meas.MpptString[0].IRR,
                                VMPP0 = meas.MpptString[0].VMpp,
                                Power0 = meas.MpptString[0].PV,
                                Temperature0 = meas.MpptString[0].Temp,
                                VPV0 = meas.MpptString[0].VPV,
                                YieldDay0 = meas.MpptString[0].YieldDay,
                                YieldMonth0 = meas.MpptString[0].YieldMonth,
                                YieldTotal0 = meas.MpptString[0].YieldTotal,
                                YieldYear0 = meas.MpptString[0].YieldYear,
                                MpptString1 = meas.MpptString[1].In == "On" ? true : false,
                                IPV1 = meas.MpptString[1].IPV,
                                Irradiation1 = meas.MpptString[1].IRR,
                                VMPP1 = meas.MpptString[1].VMpp,
                                Power1 = meas.MpptString[1].PV,
                                Temperature1 = meas.MpptString[1].Temp,
                                VPV1 = meas.MpptString[1].VPV,
                                YieldDay1 = meas.MpptString[1].YieldDay,
                                YieldMonth1 = meas.MpptString[1].YieldMonth,
                                YieldTotal1 = meas.MpptString[1].YieldTotal,
                                YieldYear1 = meas.MpptString[1].YieldYear,
                                MpptString2 = meas.MpptString[2].In == "On" ? true : false,
                                IPV2 = meas.MpptString[2].IPV,
                                Irradiation2 = meas.MpptString[2].IRR,
                                VMPP2 = meas.MpptString[2].VMpp,
                                Power2 = meas.MpptString[2].PV,
                                Temperature2 = meas.MpptString[2].Temp,
                                VPV2 = meas.MpptString[2].VPV,
                                YieldDay2 = meas.MpptString[2].YieldDay,
                                YieldMonth2 = meas.MpptString[2].YieldMonth,
                                YieldTotal2 = meas.MpptString[2].YieldTotal,
                                YieldYear2 = meas.MpptString[2].YieldYear,
                                MpptString3 = meas.MpptString[3].In == "On" ? true : false,
                                IPV3 = meas.MpptString[3].IPV,
                                Irradiation3 = meas.MpptString[3].IRR,
                                VMPP3 = meas.MpptString[3].VMpp,
                                Power3 = meas.MpptString[3].PV,
                                Temperature3 = meas.MpptString[3].Temp,
                                VPV3 = meas.MpptString[3].VPV,
                                YieldDay3 = meas.MpptString[3].YieldDay,
                                YieldMonth3 = meas.MpptString[3].YieldMonth,
                                YieldTotal3 = meas.MpptString[3].YieldTotal,
                                YieldYear3 = meas.MpptString[3].YieldYear,
                                MpptSystem = Convert.ToBoolean(meas.MpptSystem.In),
                                TDevice = meas.MpptSystem.TDevice,
                                VMin = meas.MpptSystem.VMin,
                                VPV_MPPT_SYS = meas.MpptSystem.VPV,
                                VStart = meas.MpptSystem.VStart
                            };
                            uow.Add(measureDevice);

                            // The second half of the device's share is added once the result is
                            // stored. Example with 4 devices: 12.5.
                            _deviceProgress += _deviceProgressPart / 2;

                            InvokeMeasurementProgress((float)_deviceProgress, displayText +" MSR DONE", MeasurementServiceState.NextAddress);

                            if(_cancellationTokenSource.IsCancellationRequested) {
                                state = MeasurementServiceState.Aborted;
                                break;
                            }
                        }
                    }

                } catch(Exception) {
                    // Any failure drops the results of every device, including those already
                    // finished. It reports "Aborted" as a progress state, while the final state is
                    // Error.
                    measurementResult.Clear();
                    InvokeMeasurementProgress((float)_deviceProgress, "Aborted", MeasurementServiceState.Aborted);
                    state = MeasurementServiceState.Error;
                }

                Thread.Sleep(300); // so that progress visualization shows final results
                InvokeMeasurementFinished(new List<MeasurementModel>(measurementResult), state);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Cancellation is checked before each device, during waiting and polling, and after
        /// storing. A command already sent still completes first.
        /// </summary>
        public void MeasurementAbort() {
            _cancellationTokenSource.Cancel();
        }
    }
}
