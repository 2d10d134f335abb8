/*
 * Scans the serial bus for a solar project's devices on a background task and merges the devices
 * that answer into the stored devices. Each address in turn is identified, and an answering
 * address updates the stored device there or creates one, with address 101 treated as the energy
 * manager rather than an inverter. After the loop, stored devices that did not answer can be
 * deleted after a yes/no question to the UI, the project's total power is recomputed and
 * everything is saved. Progress, questions and results travel as events raised on the UI context,
 * and an abort call stops the loop through a shared cancellation source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BusinessLogic.Services.ComPort;
using BusinessLogic.Services.EnergyManager.Helper;
using contracts.contracts.inverter;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;
using Jalvalio.InverterCommunication;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.InvertersFind
{
    public class InvertersFindService : IInvertersFindService
    {
        /// <summary>
        /// Addresses 1 to 100 are scanned for inverters, and 101 is the energy manager's address.
        /// </summary>
        const byte ScanAddressStart = 1;
        const byte ScanAddressEnd = 100;
        const byte ScanAddressSEM = 101;

        /// <summary>
        /// Replaced at the start of each scan and cancelled by InvertersFindAbort, so an abort only
        /// reaches the loop once this scan has created its own source; an abort before that cancels
        /// the previous source.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        private readonly IRepositoryContextFactory repositoryContextFactory;
        private readonly List<byte> scanAddressRange;

        public InvertersFindService(IRepositoryContextFactory repositoryContextFactory)
        {
            this.repositoryContextFactory = repositoryContextFactory;
            _cancellationTokenSource = new CancellationTokenSource();

            // With the energy manager tab enabled the list holds 101 addresses, energy manager
            // first and then 1 through 100; otherwise it holds just 1 through 100.
            // Enumerable.Range takes a start and a count, so (1, 100) ends at 100.
            scanAddressRange = new List<byte>();
            if (SoftwareConfiguration.SemTabVisible)
                scanAddressRange.Add(ScanAddressSEM);
            scanAddressRange.AddRange(Enumerable.Range(ScanAddressStart, ScanAddressEnd).Select(i => (byte)i));

        }

        #region Events

        ///EVENT: InvertersFindQuestionDeleteMissingInverters (during search)
        public event Func<Boolean> InvertersFindQuestionDeleteMissingInverters;

        ///INVOKE: InvertersFindQuestionDeleteMissingInverters
        Boolean InvokeInvertersFindQuestionDeleteMissingInverters()
        {
            Boolean result = false;
            // The handler runs on the UI context, and Wait blocks the scan thread until the user
            // has answered, so the answer is known before the scan goes on.
            UIContext.Execute(() => result = InvertersFindQuestionDeleteMissingInverters()).Wait();
            return result;
        }

        ///EVENT: Question (during search)
        public event Func<Boolean> Question_UsedRealDeviceData;

        ///INVOKE: Question
        Boolean InvokeQuestion_UsedRealDeviceData()
        {
            Boolean result = false;
            UIContext.Execute(() => result = Question_UsedRealDeviceData()).Wait();
            return result;
        }


        ///EVENT: InvertersFindStarted
        public event Action InvertersFindStarted;

        ///INVOKE: InvertersFindStarted
        private void InvokeInvertersFindStarted()
        {
            // The returned work is not waited for, so notification events do not hold up the scan.
            UIContext.Execute(() => InvertersFindStarted());
        }

        ///EVENT: InvertersFindProgress
        public event Action<string, double, InvertersFindProgressState> InvertersFindProgress;

        ///INVOKE: InvertersFindProgress
        private void InvokeInvertersFindProgress(string inverterName, double progress, InvertersFindProgressState state)
        {
            UIContext.Execute(() => InvertersFindProgress(inverterName, progress, state));
        }

        ///EVENT: InvertersFindFinished
        public event Action<InvertersFindFinishedState> InvertersFindFinished;

        ///INVOKE: InvertersFindFinished
        private void InvokeInvertersFindFinished(InvertersFindFinishedState state)
        {
            UIContext.Execute(() => InvertersFindFinished(state));
        }

        ///EVENT: InvertersFindError
        public event Action<InverterFindServiceError> InvertersFindError;

        ///INVOKE: InvertersFindError
        private void InvokeInvertersFindError(InverterFindServiceError error)
        {
            UIContext.Execute(() => InvertersFindError(error));
        }
        #endregion


        ///FUNCTION: Start Scanning of inverters
        public void InvertersFind(int solarProjectId, Color[] colorPalette)
        {
            #region verify project vs scanned inverters
            // LongRunning gives the scan its own thread; the method returns at once, and results
            // arrive only through the events.
            Task.Factory.StartNew(() =>
                {
                    InvertersFindProgressState stateProgress = InvertersFindProgressState.progress_begin;
                    InvertersFindFinishedState finishedState = InvertersFindFinishedState.Successful;
                    int scannedCount = 0;
                    try
                    {
                        InvokeInvertersFindStarted();
                        using (var communicator = new Communicator(ComPortSelection.Selected, null, 2))
                        {
                            using (var repositoryContext = repositoryContextFactory.Create())
                            {
                                var project = repositoryContext.SolarProjectRepository.Find(i => i.Id == solarProjectId).FirstOrDefault();
                                IList<DeviceModel> devicesExisting = repositoryContext.DeviceRepository.FindIncludeMultiple(i => i.SolarProjectId == solarProjectId, i => i.Identification, i => i.EnergyManagerData);
                                var devicesFound = new List<DeviceModel>();

                                // Returning here leaves the task, so for a missing project only
                                // the error event fires and no finished event follows.
                                if (project == null)
                                {
                                    InvokeInvertersFindError(InverterFindServiceError.ProjectNotFound);
                                    return;
                                }

                                _cancellationTokenSource = new CancellationTokenSource();

                                foreach (var address in scanAddressRange)
                                {
                                    communicator.Address = address;
                                    scannedCount++;

                                    stateProgress = InvertersFindProgressState.progress_begin;
                                    // stateProgress becomes FoundInverter only when this callback
                                    // runs to its end; otherwise the progress event reports
                                    // progress_begin for this address.
                                    if (!communicator.Identification.Read(result =>
                                    {
                                        DeviceModel model = null;

                                        // Stays "error" if the serial-number read does not call
                                        // back with a value.
                                        string serialNumber = "error";
                                        communicator.SerialNumber.Read(i => { serialNumber = i; });
                                        IdentificationModel identification = new IdentificationModel
                                        {
                                            SerialNumber = serialNumber,

                                            SoftwareVersions = result.SoftwareVersions.Select(i => new SoftwareVersionModel
                                            {
                                                Name = i.Name,
                                                Major = i.Major,
                                                Minor = i.Minor,
                                                Build = i.Build,
                                                Index = i.Index,
                                                TimeStamp = i.Timestamp
                                            }).ToList(),

                                            HardwareVersions = result.HardwareVersions.Select(i => new HardwareVersionModel
                                            {
                                                Name = i.Name,
                                                Number = i.Number,
                                                Index = i.Index
                                            }).ToList()
                                        };

                                        // An existing device keeps its record, and its old
                                        // identification is deleted and saved first so the new one
                                        // replaces it. Single throws if two stored devices share
                                        // the address, which ends the scan with the Error state.
                                        if (devicesExisting.Any(i => i.Address == address))
                                        {
                                            model = devicesExisting.Single(i => i.Address == address);
                                            if (model.Identification != null)
                                            {
                                                repositoryContext.IdentificationRepository.Delete(model.Identification);
                                                repositoryContext.SaveChanges();
                                            }
                                            model.Identification = identification;
                                        }
                                        else
                                        {
                                            // A new device gets a palette color picked by address
                                            // modulo palette size, e.g. address 7 with a 5-color
                                            // palette gets color 2; an empty palette throws, and
                                            // the scan ends in Error.
                                            model = new DeviceModel
                                            {
                                                IsInverter = true,
                                                SolarProjectId = solarProjectId,
                                                TraceColor = colorPalette[address % colorPalette.Length].ToArgb(),
                                                Identification = identification
                                            };
                                        }

                                        model.Address = address;
                                        model.Name = result.Name;
                                        // Inverters get country code and nominal power read, while
                                        // the energy manager address is marked as a non-inverter
                                        // instead.
                                        if (address != ScanAddressSEM)
                                        {
                                            communicator.CountryCode.Read(i => model.CountryCode = i);
                                            communicator.NominalPower.Read(i => model.NominalPower = i);
                                            model.IsInverter = true;
                                        }
                                        else
                                        {
                                            model.IsInverter = false;
                                            // A virtual record, such as the Offline placeholder,
                                            // means the energy manager answers for the first time.
                                            // The user chooses between reading its settings from
                                            // the device, which replaces the stored energy manager
                                            // data, and keeping the database values; either way
                                            // the record stops being virtual, so the question is
                                            // not asked again.
                                            if (model.IsVirtual)
                                            {
                                                var useDeviceData = InvokeQuestion_UsedRealDeviceData();
                                                if (useDeviceData)
                                                {
                                                    //ENERGY MANAGER FOUND
                                                    //READ SETTINGS
                                                    EnergyManagerDataModel energyManagerData = EnergyManagerHelper.ReadFromDevice(communicator);
                                                    energyManagerData.Device = model;
                                                    repositoryContext.EnergyManagerDataRepository.Delete(model.EnergyManagerData);
                                                    repositoryContext.SaveChanges();
                                                    repositoryContext.EnergyManagerDataRepository.Add(energyManagerData);
                                                }
                                                else
{
                                                    //ENERGY MANAGER FOUND
                                                    //USE DATABASE VALUES
                                                }
                                                model.IsVirtual = false;
                                            }

                                        }
                                        devicesFound.Add(model);

                                        // Only devices new to the project are added to the
                                        // repository.
                                        if (devicesExisting.All(i => i.Address != address))
                                        {
                                            repositoryContext.DeviceRepository.Add(model);
                                        }
                                        stateProgress = InvertersFindProgressState.FoundInverter;

                                    }))
                                    {
                                        //READ ERROR!!!
                                    }
                                    // Checked after each address, so an abort lets the current
                                    // read finish; breaking out still runs the missing-device
                                    // handling and the save below.
                                    if (_cancellationTokenSource.Token.IsCancellationRequested)
                                        break;

                                    // Progress counts scanned addresses and is capped at 100: with
                                    // 101 addresses the first reports 1, and both the 100th and
                                    // the 101st report 100.
                                    int progress = (scannedCount > 100) ? 100 : scannedCount;
                                    DeviceModel lastModel = devicesFound.LastOrDefault();
                                    // The name shown is the most recently found device, not the
                                    // address just scanned, and stays empty until something
                                    // answers.
                                    string deviceName = (lastModel == null) ? string.Empty : new DeviceEditViewModel(lastModel).ToString();
                                    InvokeInvertersFindProgress(deviceName, progress, stateProgress);
                                }

                                //Handl missing inverters
                                List<DeviceModel> missingdevices = new List<DeviceModel>();
                                devicesExisting.ToList().ForEach(delegate(DeviceModel existing)
                                {
                                    if (!devicesFound.Any(found => found.Address == existing.Address))
                                        missingdevices.Add(existing);
                                });

                                // The user is only asked when a non-virtual device is missing, but
                                // a yes deletes every missing device, virtual ones included; if
                                // only the virtual placeholder is missing, nothing is asked or
                                // deleted.
                                if (missingdevices.Any(i => i.IsVirtual == false))
                                {
                                    if (InvokeInvertersFindQuestionDeleteMissingInverters() == true)
                                        missingdevices.ForEach(md => repositoryContext.DeviceRepository.Delete(md));
                                }
                                // Finishing with no device found is reported as NoResponse, not as
                                // an error.
                                if (!devicesFound.Any())
                                    finishedState = InvertersFindFinishedState.NoResponse;

                                // scan finished,
                                InvokeInvertersFindProgress(null, 0, InvertersFindProgressState.SavingToDatabase);
                                // The total is taken from the repository after the found devices
                                // and the deletes are saved; only the inverters count, the energy
                                // manager's nominal power is never read.
                                repositoryContext.SaveChanges();
                                project.CalulatedTotalPower = repositoryContext.DeviceRepository.Find(i => i.SolarProjectId == solarProjectId && i.IsInverter).Sum(i => i.NominalPower);
                                // The second save stores the recomputed total on the project.
                                repositoryContext.SaveChanges();
                            }
                        }
                    }
                    catch
                    {
                        // Any exception ends the scan as Error; the SaveChanges calls already made
                        // inside the loop, such as the identification and energy manager
                        // deletions, stay committed, while later changes are not saved.
                        finishedState = InvertersFindFinishedState.Error;
                    }
                    // The finished event fires after success, no response or error, but not after
                    // the missing-project return.
                    InvokeInvertersFindFinished(finishedState);

                }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            #endregion
        }

        /// <summary>
        /// Cancels the current scan's source, and the loop notices it after the address in
        /// progress.
        /// </summary>
        public void InvertersFindAbort()
        {
            _cancellationTokenSource.Cancel();
        }
    }
}
