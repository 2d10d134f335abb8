/*
 * Reads, writes and deletes inverter country codes and factory-resets inverters. Each operation
 * runs on its own long-running task that opens a Communicator on the selected serial port and
 * addresses one inverter at a time. Progress and results are reported through events whose raising
 * is handed to UIContext.Execute. countryCodesCollection holds the per-inverter results of the
 * last read and feeds the selection intersection, while _unprocessedInverters collects failed
 * writes for a later factory reset. Each operation replaces cancellationTokenSource when it
 * starts, and CountryCodeAbort cancels the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using contracts;
using contracts.contracts.inverter;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;

using Jalvalio.InverterCommunication;

using BusinessLogic.Services.ComPort;

namespace BusinessLogic.Services.CountryCode
{
    public class CountryCodeService : ICountryCodeService
    {
        private readonly IRepositoryContextFactory _repositoryContextFactory;
        /// <summary>
        /// Replaced at the start of each operation; CountryCodeAbort cancels whichever instance is
        /// current, and the loops check it between inverters.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Holds the last read result per inverter address. Access is locked where the read task
        /// and selection changes touch it.
        /// </summary>
        private readonly List<CountryCodeSingleInverter> countryCodesCollection;
        /// <summary>
        /// Addresses whose write was not confirmed in the last write or delete; the list is cleared
        /// when the next write starts and walked by the factory reset.
        /// </summary>
        private readonly List<byte> _unprocessedInverters;

        public CountryCodeService(IRepositoryContextFactory repositoryContextFactory)
        {
            _repositoryContextFactory = repositoryContextFactory;
            cancellationTokenSource = new CancellationTokenSource();
            countryCodesCollection = new List<CountryCodeSingleInverter>();
            _unprocessedInverters = new List<byte>();
        }        

        /// <summary>
        /// Reports progress in percent, an inverter name or an empty string, and the current state.
        /// </summary>
        public event Action<double, string, CountryCodeState> CountryCodeProcess;
        /// <summary>
        /// Each Invoke helper hands the raise to UIContext.Execute, so events raised from the
        /// worker tasks go through that context.
        /// </summary>
        private void InvokeCountryCodeProcess(double progress, string device, CountryCodeState state)
        {
            UIContext.Execute(() => 
                CountryCodeProcess.Invoke(progress, device, state));
        }

        public event Action CountryCodeStarted;
        private void InvokeCountryCodeStarted()
        {
            UIContext.Execute(() =>
                CountryCodeStarted.Invoke());
        }

        public event Action<bool> CountryCodeFinishedRead;
        private void InvokeCountryCodeFinishedRead(bool success)
        {
            UIContext.Execute(() =>
                CountryCodeFinishedRead.Invoke(success));
        }

        public event Action<bool> CountryCodeFinishedWrite;
        private void InvokeCountryCodeFinishedWrite(bool success)
        {
            UIContext.Execute(() =>
                CountryCodeFinishedWrite.Invoke(success));
        }

        public event Action<bool> CountryCodeFinishedDelete;
        private void InvokeCountryCodeFinishedDelete(bool success)
        {
            UIContext.Execute(() =>
                CountryCodeFinishedDelete.Invoke(success));
        }

        public event Action<bool> CountryCodeFinishedFactoryReset;
        private void InvokeCountryCodeFinishedFactoryReset(bool success)
        {
            UIContext.Execute(() =>
                CountryCodeFinishedFactoryReset.Invoke(success));
        }

        /// <summary>
        /// Carries the sorted code intersection of the selected inverters and a copy of all read
        /// results.
        /// </summary>
        public event Action<List<int>, IEnumerable<CountryCodeSingleInverter>> CountryCodeShowList;
        private void InvokeCountryCodeShowList(List<int> intersection, IEnumerable<CountryCodeSingleInverter> invertersCountryCode)
        {
            UIContext.Execute(() =>
                CountryCodeShowList.Invoke(intersection, invertersCountryCode));
        }

        /// <summary>
        /// Computes the country codes that every selected inverter offers and shows them along with
        /// all read results. Candidates come from the first selected inverter's list and are kept
        /// only if every other selected inverter lists them too; for example, {1,2,3} and {3,2,4}
        /// give [2,3]. If no read result matches the selection, the list is empty, and duplicates
        /// in the first list stay duplicated.
        /// </summary>
        public void CountryCodeInverterSelectionChanged(IEnumerable<byte> selectedInverters)
        {
            var countryCodeIntersection = new List<int>();

            List<CountryCodeSingleInverter> countryCodesCollectionSelected;
            List<CountryCodeSingleInverter> countryCodesSnapshot;
            // Both lists are copied under the lock, so the intersection and the event work on
            // stable copies while a read task may still be adding entries.
            lock (countryCodesCollection)
            {
                countryCodesCollectionSelected = countryCodesCollection
                    .Where(x => selectedInverters.Contains(x.Address))
                    .ToList();
                countryCodesSnapshot = countryCodesCollection.ToList();
            }

            if (countryCodesCollectionSelected.Count > 0)
            {
                countryCodesCollectionSelected[0].AvailableCountryCodes.ForEach(cc =>
                {
                    bool inAllContained = true;
                    countryCodesCollectionSelected.ForEach(x => { if (!(x.AvailableCountryCodes.Contains(cc))) inAllContained = false; });
                    if (inAllContained)
                    {
                        countryCodeIntersection.Add(cc);
                    }
                });
            }

            countryCodeIntersection = countryCodeIntersection.OrderBy(x => x).ToList();

            InvokeCountryCodeShowList(countryCodeIntersection, countryCodesSnapshot);
        }

        /// <summary>
        /// Reads the available and current country codes from each selected inverter into
        /// countryCodesCollection, replacing earlier results. It then saves the repository and
        /// refreshes the shown intersection through CountryCodeInverterSelectionChanged.
        /// </summary>
        public void CountryCodeRead(int projectId, IEnumerable<byte> selectedInverters)
        {
            // Started is raised before the task is queued, and FinishedRead always follows at the
            // end of the task.
            InvokeCountryCodeStarted();

            Task.Factory.StartNew(() =>
            {
                bool success = true;
                
                try
                {
                    using (var communicator = new Communicator(ComPortSelection.Selected, null, 2))
                    {
                        using (var repository = _repositoryContextFactory.Create())
                        {
                            // Old results are cleared before anything is read, so an exception
                            // partway through leaves only the inverters handled so far.
                            lock (countryCodesCollection) countryCodesCollection.Clear();

                            // A fresh source discards any abort requested before this read began.
                            cancellationTokenSource = new CancellationTokenSource();

                         
                            double progress = 0;
                            // Each inverter is worth inverterShare percent, split into two halves:
                            // one for the list and one for the current code. With 4 inverters,
                            // step is 12.5 and inverterShare is 25.
                            double step = 100.0 / selectedInverters.Count() / 2;
                            // Used when an inverter fails, to move progress past it in one jump.
                            double inverterShare = 100.0 / selectedInverters.Count();
                            foreach (byte address in selectedInverters)
                            {
                                communicator.Address = address;


                                // Project devices are looked up only to name the inverter in the
                                // progress event; an address that is not in the project gets no
                                // named Querying event.
                                var devices = repository.DeviceRepository.Find(i =>
                                    i.SolarProjectId == projectId).ToList();

                                var invertersCountryCodes = new CountryCodeSingleInverter { Address = address };

                                var devicemodel = devices.FirstOrDefault(i => i.Address == address);
                                if (devicemodel != null)
                                {
                                    string invertername = new DeviceEditViewModel(devicemodel).ToString();
                                    InvokeCountryCodeProcess(progress, invertername, CountryCodeState.Querying);
                                }

                                // Checked before each inverter is queried, so the inverter in
                                // progress when the abort arrives still completes; the aborted
                                // iteration adds no entry.
                                if(cancellationTokenSource.IsCancellationRequested)
                                {
                                    InvokeCountryCodeProcess(progress, string.Empty, CountryCodeState.Aborted);
                                    break;
                                }

                                // The current-code read is nested in the list callback, so it is
                                // requested only after a list arrives. Each of the two callbacks
                                // adds one step, for example 12.5 + 12.5 = 25 with 4 inverters.
                                if (!(communicator.CountryCode.ReadList(results =>
                                {
                                    invertersCountryCodes.AvailableCountryCodes.AddRange(results);                                    

                                    communicator.CountryCode.Read(result => 
                                    {
                                        invertersCountryCodes.SelectedCountryCode = result;
                                        progress += step;
                                    });
                                    progress += step;
                                    InvokeCountryCodeProcess(progress, string.Empty, CountryCodeState.Querying);
                                })))
                                {
                                    success = false;
                                    // When ReadList reports failure the whole share is added; the
                                    // entry is still stored below with whatever the callbacks
                                    // filled in.
                                    progress += inverterShare;
                                    InvokeCountryCodeProcess(progress, string.Empty, CountryCodeState.Receiving_Failed);
                                }

                                lock (countryCodesCollection) countryCodesCollection.Add(invertersCountryCodes);
                            }
                        

                       
                            // Delete all inverter data, if read is aborted
                            if(cancellationTokenSource.IsCancellationRequested)
                            {
                                lock (countryCodesCollection) countryCodesCollection.Clear();
                            }

                            // Finished is reported even after an abort; the collection is empty by
                            // then, so the shown intersection is empty too.
                            InvokeCountryCodeProcess(progress, string.Empty, CountryCodeState.Finished);
                            repository.SaveChanges();
                            CountryCodeInverterSelectionChanged(selectedInverters);


                        }

                    }
                }
                catch
                {
                    success = false;
                }

                // Raised outside the try, so the caller always learns the outcome, including false
                // after an exception.
                InvokeCountryCodeFinishedRead(success);
            }, 
            CancellationToken.None, 
            TaskCreationOptions.LongRunning, 
            TaskScheduler.Default);
        }

        /// <summary>
        /// Factory-resets the inverters whose last write or delete failed, then reads back the
        /// current code of each confirmed one into the stored results. _unprocessedInverters is
        /// only read here, so a second call targets the same addresses.
        /// </summary>
        public void CountryCoderFactoryResetForFailedInverters()
        {
            InvokeCountryCodeStarted();

            Task.Factory.StartNew(() =>
            {
                bool success = true;

                try
                {
                    using (var communicator = new Communicator(ComPortSelection.Selected, null, 2))
                    {
                        cancellationTokenSource = new CancellationTokenSource();

                        double progress = 0;
                        // Progress is added before each inverter's work; with 4 failed inverters,
                        // each adds 25.
                        double step = 100.0 / _unprocessedInverters.Count;
                        foreach (byte address in _unprocessedInverters)
                        {
                            communicator.Address = address;

                            bool inverterSuccessful = true;

                            progress += step;

                            // Only this first reset's answer decides success; the reset sent
                            // between the two gateway address changes is not checked.
                            bool resetConfirmed = communicator.FactoryReset.Perform();

                            communicator.Gateway.SetAddress(1);
                            communicator.FactoryReset.Perform();
                            communicator.Gateway.SetAddress(0);

                            // Checked after the reset commands, so the inverter that is current
                            // when the abort arrives has already been reset.
                            if(cancellationTokenSource.IsCancellationRequested)
                            {
                                InvokeCountryCodeProcess(progress, string.Empty, CountryCodeState.Aborted);
                                break;
                            }

                            if (!(resetConfirmed))
                            {
                                success = false;
                                inverterSuccessful = false;
                            }
                            else
                                // comfirmed command
                                communicator.CountryCode.Read(i =>
                                {
                                    // The stored entry is updated only if the last read included
                                    // this address.
                                    var item = countryCodesCollection.FirstOrDefault(x => x.Address == address);
                                    if (item != null) item.SelectedCountryCode = i;
                                });

                            communicator.Reset.Perfom(3);

                     
                            InvokeCountryCodeProcess(progress, string.Empty, inverterSuccessful ? CountryCodeState.Querying : CountryCodeState.Receiving_Failed);                            
                        }

                        
                    }
                }
                catch
                {
                    success = false;
                }

                InvokeCountryCodeFinishedFactoryReset(success);
            }, 
            CancellationToken.None, 
            TaskCreationOptions.LongRunning, 
            TaskScheduler.Default);
        }

        /// <summary>
        /// Deletion is a write of the fixed code 65535 that signals CountryCodeFinishedDelete
        /// instead of the write event.
        /// </summary>
        public void CountryCodeDelete(int projectID, IEnumerable<byte> selectedInverters)
        {
            CountryCodeWriteInternal(projectID, selectedInverters, 65535, InvokeCountryCodeFinishedDelete);
        }

        public void CountryCodeWrite(int projectID, IEnumerable<byte> selectedInverters, int countryCode)
        {
            CountryCodeWriteInternal(projectID, selectedInverters, countryCode, InvokeCountryCodeFinishedWrite);
        }

        /// <summary>
        /// Writes countryCode to each selected inverter and records unconfirmed addresses for
        /// CountryCoderFactoryResetForFailedInverters. It then refreshes the stored current codes
        /// and the shown intersection. FinishedEvent selects which finished event ends the task.
        /// </summary>
        private void CountryCodeWriteInternal(int projectID, IEnumerable<byte> selectedInverters, int countryCode, Action<bool> FinishedEvent)
        {
            InvokeCountryCodeStarted();

            Task.Factory.StartNew(() =>
            {
                bool success = true;

                try
                {
                    using (var communicator = new Communicator(ComPortSelection.Selected, null, 2))
                    {
                            cancellationTokenSource = new CancellationTokenSource();
                            // Handle Success/Failed inverter case
                            _unprocessedInverters.Clear();
                            double progress = 0;
                            // Example: 5 inverters give 20 percent each, added right after each
                            // write attempt.
                            double step = 100.0 / selectedInverters.Count();
                            foreach (byte address in selectedInverters)
                            {
                                var invertersCountryCodes = new CountryCodeSingleInverter { Address = address };

                                bool inverterSuccessful = true;
                                communicator.Address = address;


                                bool result = communicator.CountryCode.Write(countryCode);
                                progress += step;

                                // Checked after the write, so the inverter that is current when
                                // the abort arrives has already been written; an abort also marks
                                // the run unsuccessful.
                                if(cancellationTokenSource.IsCancellationRequested)
                                {
                                    InvokeCountryCodeProcess(progress, string.Empty, CountryCodeState.Aborted);
                                    success = false;
                                    break;
                                }

                                // An unconfirmed write marks the run failed and queues the address
                                // for a factory reset.
                                if (!(result))
                                {
                                    success = false;
                                    inverterSuccessful = false;

                                    _unprocessedInverters.Add(address);
                                }
                                else
                                    // comfirmed command
                                    communicator.CountryCode.Read(readResult =>
                                    {
                                        // Confirmed writes read the code back into the stored read
                                        // result, if that address was read before.
                                        var item = countryCodesCollection.FirstOrDefault(x => x.Address == address);
                                        if (item != null) item.SelectedCountryCode = readResult;
                                    });

                       
                                // Handle Success/Failed inverter case
                                InvokeCountryCodeProcess(progress, string.Empty, inverterSuccessful ? CountryCodeState.Querying : CountryCodeState.Receiving_Failed);
                                

                            }
                        

                       
                            // Handle Success/Failed inverter case
                            CountryCodeInverterSelectionChanged(selectedInverters);
                    }
                }
                catch
                {
                    success = false;
                }

                // Runs after the try, so it is also raised after an exception.
                FinishedEvent(success);
            }, 
            CancellationToken.None, 
            TaskCreationOptions.LongRunning, 
            TaskScheduler.Default);
        }

        public void CountryCodeAbort()
        {
            // Loops see the cancellation at their next check; an operation started afterwards
            // creates a new, uncancelled source.
            cancellationTokenSource.Cancel();
        }
    }
}
