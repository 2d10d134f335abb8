/*
 * Runs country code operations on inverters over the selected COM port in background tasks, and
 * reports progress, start and results through events that are queued onto the UI scheduler by
 * UIContext. A read sends sixty read commands to each selected address and then gets each
 * inverter's country code details, which are used to change the device type in the database. Write
 * and delete both go through CountryCodeForEachInverter, which finds each address's device in the
 * database; each device then gets its own communicator for the command, and its own database
 * access to store the code once the inverter accepts it. A selection change reads a 500-byte block
 * for each selected inverter, then shows and stores the code and version of each valid block. The
 * service keeps no state between calls apart from its events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.Threading.Tasks;

using DatabaseLayer;
using contracts.contracts.inverter;
using contracts.datacontracts.models.common;
using contracts.datacontracts.enums;

using BusinessLogic.Services.ComPort;
using Jalvalio.InverterCommunication;

using Inverter = Jalvalio.InverterCommunication.Inverter;
using Command = Jalvalio.InverterCommunication.Inverter.Command;

namespace BusinessLogic.Services.CountryCode {

    public class CountryCodeService : ICountryCodeService {
        public event Action<double, string, CountryCodeState> CountryCodeProcess;
        /// <summary>
        /// Each Invoke method queues the raise and returns without waiting. The event is read only
        /// when the queued action runs, so a handler must be attached by then because the event is
        /// called without a null check.
        /// </summary>
        private void InvokeCountryCodeProcess(double progress, string inverterStatusText, CountryCodeState state) {
            UIContext.Execute(() => this.CountryCodeProcess(progress, inverterStatusText, state));
        }

        public event Action CountryCodeStarted;
        private void InvokeCountryCodeStarted() {
            UIContext.Execute(() => this.CountryCodeStarted());
        }

        public event Action<bool> CountryCodeFinishedRead;
        private void InvokeCountryCodeFinishedRead(bool successful) {
            UIContext.Execute(() => this.CountryCodeFinishedRead(successful));
        }

        public event Action<bool> CountryCodeFinishedWrite;
        private void InvokeCountryCodeFinishedWrite(bool successful) {
            UIContext.Execute(() => this.CountryCodeFinishedWrite(successful));
        }

        public event Action<bool> CountryCodeFinishedDelete;
        private void InvokeCountryCodeFinishedDelete(bool successful) {
            UIContext.Execute(() => this.CountryCodeFinishedDelete(successful));
        }

        public event Action<bool> CountryCodeFinishedFactoryReset;
        private void InvokeCountryCodeFinishedFactoryReset(bool successful) {
            UIContext.Execute(() => this.CountryCodeFinishedFactoryReset(successful));
        }

        public event Action<List<int>, IEnumerable<CountryCodeSingleInverter>> CountryCodeShowList;
        private void InvokeCountryCodeShowList(List<int> addressShockedList, IEnumerable<CountryCodeSingleInverter> inverterData) {
            UIContext.Execute(() => this.CountryCodeShowList(addressShockedList, inverterData));
        }

        /// <summary>
        /// For each address sends 60 read commands, 10 each for six command variants, then reads
        /// the details once; Finished is always reported with true.
        /// </summary>
        public void CountryCodeRead(int projectId, IEnumerable<byte> selectedInverters) {
            // The task runs on the default scheduler, so the caller returns at once while the
            // commands go out on a pool thread.
            Task.Factory.StartNew(() => {
                bool successful = true; // use local variable because the "thread modifies a field that is read outside the task. "
                InvokeCountryCodeStarted();

                double progress = 0;
                // Progress<int> posts its callback to the synchronization context captured here,
                // or to the thread pool when there is none. So progress can change after Report
                // has returned, and only CountryCodeReadOneAddress feeds it.
                var progressHandler = new Progress<int>(data => {
                    progress = data;
                });

                using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                    int i = 0;
                    // With an empty selection no command is sent, but the factory reset notice and
                    // FinishedRead are still raised.
                    if(selectedInverters.Select(a => (int)a).Any()) {
                        // Integer division: 3 inverters give steps of 33, so progress ends below
                        // 100.
                        int idStep = 100 / selectedInverters.Count();

                        // i is not reset per address and grows on every command. With three
                        // inverters and idStep 33, the first three reports of the first address
                        // add 0, 33 and 66 to progress.
                        foreach(var address in selectedInverters.Select(a => (int)a)) {
                            var counter = 0;
                            do {
                                // The text counts up to 10 even though 60 commands are sent per
                                // address.
                                InvokeCountryCodeProcess(progress + idStep * i++, "Reading #" + address + " (" + (counter + 1) + "/10)", CountryCodeState.Process);

                                // A new database access is opened for each of the 60 commands.
                                using(var dbAccess = new DbAccess(projectId)) {
                                    // An address with no device still runs all 60 iterations, so
                                    // the text advances although nothing is sent.
                                    DatabaseLayer.Device device = dbAccess.GetModelRepository().GetDeviceByAddress(address);

                                    if(device != null) {
                                        var inv = new Inverter();
                                        // The command changes every ten iterations. For example,
                                        // counter 25 falls in the third band and sends
                                        // CMD_READ_COUNTRY2.
                                        if(counter < 10) {
                                            inv.nCmd = Command.CMD_READ_COUNTRY;
                                        } else if(counter < 20) {
                                            inv.nCmd = Command.CMD_READ_COUNTRY1;
                                        } else if(counter < 30) {
                                            inv.nCmd = Command.CMD_READ_COUNTRY2;
                                        } else if(counter < 40) {
                                            inv.nCmd = Command.CMD_READ_COUNTRY3;
                                        } else if(counter < 50) {
                                            inv.nCmd = Command.CMD_READ_COUNTRY4;
                                        } else if(counter < 60) {
                                            inv.nCmd = Command.CMD_READ_COUNTRY5;
                                        }

                                        // The measure flag depends only on the device type, so it
                                        // is the same for all 60 commands to one address.
                                        if(SoftwareConfiguration.CountryCodeNeedsMeasurements(device.Type)) {
                                            inv.measure = 1;
                                        } else {
                                            inv.measure = 0;
                                        }

                                        // The address is both the communicator's target and the
                                        // single data byte of the command.
                                        communicator.Address = (byte)address;
                                        inv.u8TX_DATA = new byte[1];
                                        inv.u8TX_DATA[0] = (byte)address;

                                        // A failed command is sent once more; the second result is
                                        // ignored.
                                        if(communicator.AddressRange.Cmd(inv) == false) {
                                            if(communicator.AddressRange.Cmd(inv) == false) {
                                            }
                                        }
                                    }
                                    // The counter advances inside the using block whether or not a
                                    // device was found, which keeps the loop at exactly 60 passes.
                                    counter++;
                                }
                            } while(counter < 60);
                            // Opens a second communicator on the same port while the outer one is
                            // still open.
                            CountryCodeReadOneAddress((byte)address, progressHandler);
                        }
                    }
                    // Runs the factory reset notice on its own thread while the read is still
                    // reporting.
                    Thread resetThread = new Thread(CountryCodeFactoryReset);
                    // The thread only queues FinishedFactoryReset with true, so that event follows
                    // every read, with no fixed order relative to FinishedRead.
                    resetThread.Start();
                }
                // FinishedRead is raised after the outer communicator is disposed.
                InvokeCountryCodeFinishedRead(successful);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Runs the action for each selected address with its database device; an address missing
        /// from the database is skipped.
        /// </summary>
        private static void CountryCodeForEachInverter(int projectId, IEnumerable<byte> selectedInverters, Action<DatabaseLayer.Device, bool> action) {
            // One database access serves the whole lookup loop, while each action opens further
            // accesses of its own.
            using(var dbAccess = new DbAccess(projectId)) {
                foreach(var address in selectedInverters.Select(a => (int)a)) {
                    DatabaseLayer.Device device = dbAccess.GetModelRepository().GetDeviceByAddress((int)address);
                    if(device == null) {
                        continue;
                    }
                    // Devices are processed in selection order, one at a time, so the action for
                    // one address finishes before the next lookup.
                    action(device, SoftwareConfiguration.CountryCodeNeedsMeasurements(device.Type));
                }
            }
        }

        /// <summary>
        /// Sends the command to each inverter and stores the code in the database once the
        /// inverter has accepted it.
        /// </summary>
        public void CountryCodeWrite(int projectId, IEnumerable<byte> selectedInverters, int countryCode) {
            // No scheduler is given here, so Task.Factory uses the scheduler that is current on
            // the calling thread. When it is called from a task on the UI scheduler, the work runs
            // there too.
            Task.Factory.StartNew(() => {
                // A single refused command sets the flag to false. The other inverters are still
                // written, because return only leaves the lambda for the current device.
                bool successful = true;

                // Code split little-endian. Example: 300 gives 0x2C 0x01.
                byte[] countrycode = new byte[2] {
                    (byte)(countryCode & 0xFF),
                    (byte)((countryCode >> 8 ) & 0xFF)
                };

                CountryCodeForEachInverter(projectId, selectedInverters, (device, needsMeasurements) => {
                    var inv = new Inverter();
                    if(needsMeasurements) {
                        inv.nCmd = Command.CMD_CHANGE_ULIMIT_INPUT;
                        inv.measure = 1;
                    }
                    else {
                        inv.nCmd = Command.CMD_CHANGE_COD;
                        inv.measure = 0;
                    }

                    // With 300 the four bytes are 0x2C 0x01 0x15 0x01, since 300 minus 23 is 277,
                    // or 0x0115.
                    inv.u8TX_DATA = new byte[4];
                    inv.u8TX_DATA[0] = (byte)countrycode[0];
                    inv.u8TX_DATA[1] = (byte)countrycode[1];
                    // The second word is the code minus 23, also little-endian.
                    inv.u8TX_DATA[2] = (byte)((countryCode - 23) & 0xFF);
                    inv.u8TX_DATA[3] = (byte)(((countryCode - 23) >> 8) & 0xFF);

                    // Each inverter gets its own communicator, which is disposed before the
                    // database is touched.
                    using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                        communicator.Address = (byte)device.Address;
                        // A refused command leaves the database value for this inverter unchanged.
                        if(communicator.AddressRange.Cmd(inv) == false) {
                            successful = false;
                            return;
                        }
                    }

                    using(var dbAccess = new DbAccess(projectId)) {
                        // Stores the value rebuilt from the first two bytes, which equals the
                        // code's low 16 bits.
                        dbAccess.GetModelRepository().CountryCodeUpdate((int)device.Address, inv.u8TX_DATA[0] | ((int)inv.u8TX_DATA[1] << 8));
                    }
                });

                InvokeCountryCodeFinishedWrite(successful);
            });
        }

        /// <summary>
        /// Follows the same per-inverter steps and command choice as the write, but the second data
        /// word is 0 instead of being derived from a code.
        /// </summary>
        public void CountryCodeDelete(int projectId, IEnumerable<byte> selectedInverters) {
            Task.Factory.StartNew(() => {
                bool successful = true;

                CountryCodeForEachInverter(projectId, selectedInverters, (device, needsMeasurements) => {
                    var inverter = new Inverter();

                    if(needsMeasurements) {
                        inverter.nCmd = Command.CMD_CHANGE_ULIMIT_INPUT;
                        inverter.measure = 1;
                    }
                    else {
                        inverter.nCmd = Command.CMD_CHANGE_COD;
                        inverter.measure = 0;
                    }

                    inverter.u8TX_DATA = new byte[4];

                    // 0xFFFF is the value stored for a cleared code.
                    inverter.u8TX_DATA[0] = 0xff;
                    inverter.u8TX_DATA[1] = 0xff;
                    inverter.u8TX_DATA[2] = 0x0;
                    inverter.u8TX_DATA[3] = 0x0;

                    using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                        communicator.Address = (byte)device.Address;
                        if(communicator.AddressRange.Cmd(inverter) == false) {
                            successful = false;
                            return;
                        }
                    }

                    using(var dbAccess = new DbAccess(projectId)) {
                        dbAccess.GetModelRepository().CountryCodeUpdate((int)device.Address, inverter.u8TX_DATA[0] | ((int)inverter.u8TX_DATA[1] << 8));
                    }

                });
                // The result is reported only after every selected address has been handled.
                InvokeCountryCodeFinishedDelete(successful);
            });
        }

        /// <summary>
        /// Sends three fixed data commands, reads the country code details, and changes the device
        /// type to match the version read.
        /// </summary>
        private void CountryCodeReadOneAddress(byte selectedInverter, Progress<int> progressHandler) {
            // The three commands reuse the same four data bytes with only nCmd changed, and their
            // results are not checked before the details are read.
            using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {

                var command = new Inverter();
                command.nCmd = Command.CMD_READ_DATA;
                command.measure = 0;
                command.u8TX_DATA = new byte[4];
                command.u8TX_DATA[0] = 0x1B;
                command.u8TX_DATA[1] = 0x00;
                command.u8TX_DATA[2] = 0x5A;
                command.u8TX_DATA[3] = 0x00;
                communicator.Address = selectedInverter;
                communicator.AddressRange.Cmd(command);

                command.nCmd = Command.CMD_READ_DATA_SPECTRUM_LIGHT;
                communicator.AddressRange.Cmd(command); 

                command.nCmd = Command.CMD_READ_DATA_CHANGE;
                communicator.AddressRange.Cmd(command); 

                double progress = 0;
                long address = selectedInverter;

                if(communicator != null) {
                    // The callback runs for each step of the read, and the value it sets is the
                    // last one reported to the progress handler.
                    CountryCodeDetails countryCodeDetails = communicator.CountryCode.Read((long)address, n => {
                        // Progress assumes 60 * 3 steps; at n = 90 it is 50 percent.
                        progress = (100.0 / (60 * 3)) * n;
                        InvokeCountryCodeProcess(progress, "Collecting inverter information", CountryCodeState.Process);
                    });

                    using(var uow = new DbAccess()) {
                        var service = new BusinessLogic.Services.Devices.DevicesService();
                        // Projects id -1 is passed straight to the database layer.
                        var devicesEditViewModel = service.Devices_GetInfo(-1);

                        // The device is matched by address from the list that Devices_GetInfo(-1)
                        // returns.
                        DeviceEditViewModel device = devicesEditViewModel.ToList().Where(d => (int)d.Address == (int)address).FirstOrDefault();
                        if(device != null) {
                            // The new type is looked up from the current type, read as OemTypes,
                            // and the version that was read, and then the whole list is passed
                            // back to be saved.
                            device.Type = (InverterPowerTypes)InverterInformationEuropeProvider.Instance.Get((OemTypes)device.Type, (byte)countryCodeDetails.Version).controlModelType;
                            service.Devices_SaveSettings(devicesEditViewModel);
                        }
                    }

                    // The cast truncates the value, so 50.9 percent is reported as 50.
                    progressHandler.Report((int)progress);
                }
            }
        }

        /// <summary>
        /// No command is sent; this only raises FinishedFactoryReset with true.
        /// </summary>
        public void CountryCodeFactoryReset() {
            InvokeCountryCodeFinishedFactoryReset(true);
        }

        public void CountryCoderFactoryResetForFailedInverters() {
        }

        /// <summary>
        /// Reads 500 bytes per selected inverter, each block at its position in the selection, and
        /// shows and stores the code and version where the block is valid.
        /// </summary>
        public void CountryCodeInverterSelectionChanged(IEnumerable<byte> selectedInverters) {
            // Progress starts at 0 on the UI before the port is opened.
            Task.Factory.StartNew(() => {
                CountryCodeState activity = CountryCodeState.Process;
                InvokeCountryCodeProcess(0, "Collecting inverter information", activity);

                byte[] temporaryResult;

                double progress = 0;
                using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, SoftwareConfiguration.CommunicationNrOfRetries)) {
                    // The callback reports progress while the blocks are read. After the block,
                    // the communicator is disposed before the result is parsed.
                    temporaryResult = communicator.CountryCode.ChangeInverterSelection(selectedInverters, n => {
                        // Progress assumes 500 * 3 steps.
                        progress = (100.0 / (500 * 3)) * n;
                        InvokeCountryCodeProcess(progress, "Collecting inverter information", CountryCodeState.Process);
                    });
                }

                var inverterData = new List<CountryCodeSingleInverter>();
                // Block offsets follow the selection order: the first inverter starts at 0, the
                // second at 500 and the third at 1000.
                int index = 0;

                List<int> addressShockedList = new List<int>();
                foreach(var element in selectedInverters) {
                    var read = new byte[500];

                    if(temporaryResult != null) {
                        // Copying needs 500 bytes for every selected inverter in the result; a
                        // shorter result throws inside the task.
                        Array.Copy(temporaryResult, index, read, 0, 500);

                        // For example, the block 0x00 0xFF 0x2C 0x01 0x05 gives code 300 and
                        // version 5. A code with either byte 0xFF, including the cleared value
                        // 65535, is neither shown nor stored.
                        switch(read[0]) {
                            case 0x00:
                            case 0xFF:
                                // A valid block starts 0x00 or 0xFF, has 0xFF next, a 16-bit
                                // little-endian code at bytes 2 and 3 and the version at byte 4.
                                if(read.Length >= 4 && read[1] == 0xFF && read[2] != 0xFF && read[3] != 0xFF) {
                                    inverterData.Add(new CountryCodeSingleInverter(element, read[4], read[2] + ((int)read[3] << 8)));

                                    using(var uow = new DbAccess()) {
                                        // The database access is opened without a project id, and
                                        // a new one is opened for each valid block.
                                        uow.GetModelRepository().SetDeviceVersionAndCountryCode(element, read[4], read[2] + (read[3] << 8));
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // The offset advances for every selected inverter, including those whose block
                    // is not valid.
                    index += 500;
                }
                // The address list sent is always empty.
                InvokeCountryCodeShowList(addressShockedList, inverterData);
            });
        }

        /// <summary>
        /// Nothing here waits for running tasks. They see the shutdown through their next
        /// communicator call.
        /// </summary>
        public void CountryCodeAbort() {
            // Shuts down communication for all users of Communicator, not only this service.
            Communicator.Shutdown();
        }
    }
}
