/*
 * Loads an update package into a list of checked update files, then on a background task downloads
 * every file to every selected device address over one serial communicator and reports start,
 * progress and finish to the UI. BootloadingOpenFile fills the file manager from the package, and
 * BootloadingStart walks that same list, so a package has to be opened before a run finds anything
 * to send. During a download the device callback reads the progress fields the run loop keeps to
 * work out overall, per-device and per-file percentages. BootloadingAbort stops the running
 * download through the communicator and cancels the token the loop checks between files and
 * devices.
 */
using System;
using System.Linq;

using System.Threading;
using System.Threading.Tasks;

using Jalvalio.BootloaderPackage.UPD;
using Jalvalio.InverterCommunication;

using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

using BusinessLogic.Services.ComPort;

namespace BusinessLogic.Services.Bootloading {
    /// <summary>
    /// One instance holds the opened package, its file list and the progress of the current run.
    /// The public calls and the background task all use these same instance fields.
    /// </summary>
    public class BootloadingService : IBootloadingService {
        #region fields

        /// <summary>
        /// The constructor creates a source so that BootloadingAbort has something to cancel before
        /// the first run. Each run replaces it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Extracts the package and exposes the paths of the extracted update files.
        /// </summary>
        private readonly BootlaoderPackage _bootloaderPackage;
        private readonly BootloadingFileManager _bootloadingFileManager;
        /// <summary>
        /// _totalProgress is the percent done over all devices, _deviceProgress is the sum of file
        /// parts finished on the current device, and _fileProgress is the last percent the device
        /// reported for the file being sent.
        /// </summary>
        private double _totalProgress, _deviceProgress, _fileProgress;
        /// <summary>
        /// _actDeviceProgressPart is 100 divided by the device count. _actFileProgressPart is the
        /// share of the file now being sent. BootloaderCallback reads both to scale the file
        /// percent.
        /// </summary>
        private double _actDeviceProgressPart, _actFileProgressPart;

        #endregion

        #region constructor

        public BootloadingService() {
            _cancellationTokenSource = new CancellationTokenSource();
            _bootloaderPackage = new BootlaoderPackage();
            _bootloadingFileManager = new BootloadingFileManager();
            _communicator = null;
        }

        /// <summary>
        /// Deletes the extracted update files when the instance is collected. Any failure, such as
        /// a file that is still open, is swallowed so that the finalizer never throws.
        /// </summary>
        ~BootloadingService() {
            try {
                foreach (var filename in _bootloaderPackage.UPD_FilesFullPath) {
                    System.IO.File.Delete(filename);
                }
            } catch {
            }
        }
        #endregion

        #region event handling

        public event Action BootloadingStarted;
        private void InvokeBootloadingStarted() {
            // All four Invoke methods run the handler through UIContext.Execute, so subscribers
            // are called on the UI context and not on the worker task.
            UIContext.Execute(() => this.BootloadingStarted());
        }

        public event Action<double, double, double, string, BootloadingServiceState> BootloadingProgress;
        /// <summary>
        /// Arguments: overall percent, current device percent, current file percent, a text naming
        /// the content being sent (empty between files), and the service state.
        /// </summary>
        private void InvokeBootloadingProgress(double totalProgress, double inverterProgress, double fileProgress, string contentInUse, BootloadingServiceState state) {
            UIContext.Execute(() => this.BootloadingProgress(totalProgress, inverterProgress, fileProgress, contentInUse, state));
        }

        public event Action<BootloadingServiceState> BootloadingFinished;
        private void InvokeBootloadingFinished(BootloadingServiceState state) {
            UIContext.Execute(() => this.BootloadingFinished(state));
        }

        public event Action<System.Collections.Generic.IEnumerable<BootloadingFileInfo>> BootloadindShowContent;
        private void InvokeBootloadindShowContent(System.Collections.Generic.IEnumerable<BootloadingFileInfo> contentList) {
            UIContext.Execute(() => this.BootloadindShowContent(contentList));
        }

        #endregion

        #region public methods

        public string BootloadingGetFileFilter() {
            return SoftwareConfiguration.UpdFileFilter;
        }

        /// <summary>
        /// Returns false and shows an empty list as soon as one extracted file fails to read or
        /// fails its checksum. In that case the list is also cleared, so it never holds part of a
        /// package. Otherwise it shows the SW and VER tags of each file and returns true only if
        /// the package held at least one file.
        /// </summary>
        public bool BootloadingOpenFile(string filename) {
            _bootloaderPackage.ExtractImageFile(filename);
            // Clears the list before reading, so opening a second package replaces the first one
            // and does not add to it.
            _bootloadingFileManager.Files.Clear();
            foreach (var updFilePath in _bootloaderPackage.UPD_FilesFullPath) {
                var updateFile = new UpdFile.UpdFileHandle();
                // A result other than Ok means the file could not be read or split into records,
                // or a record failed its CRC check.
                if(updateFile.ReadUpdateFile(updFilePath) != UpdFile.UpdFileHandle.ErrorCode.Ok) {
                    _bootloadingFileManager.Files.Clear();
                    InvokeBootloadindShowContent(new System.Collections.Generic.List<BootloadingFileInfo>());
                    return false;
                }
                _bootloadingFileManager.Files.Add(new BootloadingFileModel { UpdFile = updateFile });
            }
            // Select is lazy, so the tags are read when the handler enumerates the sequence, not
            // here.
            InvokeBootloadindShowContent(_bootloadingFileManager.Files.Select(i => new BootloadingFileInfo { Name = i.UpdFile.ReadTag("SW"), Version = i.UpdFile.ReadTag("VER") }));
           // An empty package leaves the list empty and returns false even though the empty list
           // was already shown.
           if(_bootloaderPackage.UPD_FileCount > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Clears the files to send and shows an empty content list. A start after this sends
        /// nothing to any device.
        /// </summary>
        public void BootloadingClearContent() {
            _bootloadingFileManager.Files.Clear();
            InvokeBootloadindShowContent(new System.Collections.Generic.List<BootloadingFileInfo>());
        }

        /// <summary>
        /// Set when a run opens its communicator so that BootloadingAbort and the callback can
        /// reach it. It is cleared only when a run fails.
        /// </summary>
        private Communicator _communicator;

        /// <summary>
        /// Called by the communicator while a file downloads. It maps the device state to a service
        /// state and reports scaled progress. Example with 2 devices (_actDeviceProgressPart 50), a
        /// file part of 50 and a file at 40 percent, nothing yet finished: total = 0 +
        /// 50/100*50*40/100 = 10, device = 0 + 50*40/100 = 20.
        /// </summary>
        private void BootloaderCallback(Jalvalio.InverterCommunication.Bootloading.BootloadingResponseModel responseInfo) {
            try {
                _fileProgress = responseInfo.Progress;

                var state = BootloadingServiceState.Init;
                switch(responseInfo.State) {
                    case Jalvalio.InverterCommunication.Bootloading.BootloadingResponseState.Init:
                        state = BootloadingServiceState.Init;
                        break;
                    case Jalvalio.InverterCommunication.Bootloading.BootloadingResponseState.DownloadProcess:
                        state = BootloadingServiceState.Downloading;
                        break;
                    case Jalvalio.InverterCommunication.Bootloading.BootloadingResponseState.ErrorCrc:
                    case Jalvalio.InverterCommunication.Bootloading.BootloadingResponseState.ErrorGeneral:
                        state = BootloadingServiceState.Error;
                        break;
                    // An incompatible platform also aborts the download from inside the callback,
                    // so the run does not keep sending a file the device rejects.
                    case Jalvalio.InverterCommunication.Bootloading.BootloadingResponseState.InError:
                        state = BootloadingServiceState.PlatformIncompatible;
                        _communicator.Bootloading.Abort();
                        break;
                    case Jalvalio.InverterCommunication.Bootloading.BootloadingResponseState.Aborted:
                        state = BootloadingServiceState.Aborted;
                        break;
                    // Any state not listed, which includes the finished state of a file, is
                    // reported as NextFile.
                    default:
                        state = BootloadingServiceState.NextFile;
                        break;
                }

                InvokeBootloadingProgress((_totalProgress + (_actDeviceProgressPart / 100.0 * _actFileProgressPart * _fileProgress / 100.0)),
                    (_deviceProgress + (_actFileProgressPart * _fileProgress / 100.0)),
                    _fileProgress,
                    string.Empty,
                    state);
            } catch(Exception) {
                // Any failure while reporting becomes a plain exception with a fixed message. The
                // original exception is not attached.
                throw new Exception("Bootloading Callback");
            }
        }

        /// <summary>
        /// Returns at once; all results arrive through the events. The sequence is enumerated
        /// several times (by Any, Count and foreach), so it must yield the same addresses each
        /// time.
        /// </summary>
        public void BootloadingStart(System.Collections.Generic.IEnumerable<byte> addressesToProcess) {
            // A fresh token per run, made before the task starts, so an abort from an earlier run
            // does not stop this one and an abort right after the start is not lost.
            _cancellationTokenSource = new CancellationTokenSource();
            // The task runs on the thread pool and is started with no cancellation token. Stopping
            // it relies only on the checks against _cancellationTokenSource inside the loop.
            Task.Factory.StartNew(() => {
                // Stays Error unless at least one file completes. A completed file sets NextFile,
                // and an abort seen after a device sets Aborted.
                BootloadingServiceState state = BootloadingServiceState.Error;

                InvokeBootloadingStarted();

                // Started has already been raised, so the UI gets Started followed by
                // NoDevicesSelected, and no port is opened.
                if(!addressesToProcess.Any()) {
                    InvokeBootloadingFinished(BootloadingServiceState.NoDevicesSelected);
                    return;
                }

                try {
                    // The using block closes the communicator when the run ends, including when a
                    // download throws.
                    using(var communicator = new Communicator(ComPortSelection.Selected, SoftwareConfiguration.UiTaskScheduler, 2)) {
                        this._communicator = communicator;
                        _deviceProgress = _totalProgress = _fileProgress = 0;
                        int deviceCount = addressesToProcess.Count();

                        foreach(var address in addressesToProcess) {
                            _communicator.Address = address;
                            _deviceProgress = 0;

                            // Example: 4 addresses give 25 percent per device.
                            _actDeviceProgressPart = 100.0 / addressesToProcess.Count();
                            foreach(var bootloaderFile in _bootloadingFileManager.Files) {
                                string swTag = bootloaderFile.UpdFile.ReadTag("SW");
                                string versionTag = bootloaderFile.UpdFile.ReadTag("VER");

                                _actFileProgressPart = bootloaderFile.ProgressPart;
                                var contentInUse = string.Format("#{0} {1} {2}", address, swTag, versionTag);
                                InvokeBootloadingProgress(_totalProgress, _deviceProgress, _fileProgress, contentInUse, BootloadingServiceState.Starting);

                                // A failed download ends the run with Error through the catch
                                // below. If an abort was requested, the failure is taken as the
                                // abort and the loop carries on to its cancellation checks.
                                if(!_communicator.Bootloading.Download(bootloaderFile.UpdFile.CompleteContent.ToArray(), BootloaderCallback) && !_cancellationTokenSource.IsCancellationRequested) {
                                    throw new Exception("Bootloader Download not successfull!");
                                }

                                state = BootloadingServiceState.NextFile;

                                // Example with 2 devices and a file part of 50: device progress
                                // grows by 50 and total progress by 25.
                                _deviceProgress += bootloaderFile.ProgressPart;
                                _totalProgress += (bootloaderFile.ProgressPart / deviceCount);

                                // Each file is followed by a device reset and then a 3 s pause
                                // before the next file.
                                _communicator.Reset.Perfom();
                                InvokeBootloadingProgress(_totalProgress, _deviceProgress, _fileProgress, string.Empty, BootloadingServiceState.NextFile);

                                // Checked before the pause, so an abort does not wait the 3 s.
                                if(_cancellationTokenSource.IsCancellationRequested) {
                                    break;
                                }

                                Thread.Sleep(3000);

                            }
                            // Reported once more after the last file of each device, with empty
                            // content text.
                            InvokeBootloadingProgress(_totalProgress, _deviceProgress, _fileProgress, string.Empty, BootloadingServiceState.NextFile);

                            if(_cancellationTokenSource.IsCancellationRequested) {
                                state = BootloadingServiceState.Aborted;
                                break;
                            }
                        }
                    }
                } catch(Exception) { 
                    // Any failure, including a download refused without an abort, ends here. The
                    // communicator reference is cleared so that a later abort does not reach the
                    // closed instance.
                    _communicator = null;
                    state = BootloadingServiceState.Error;
                }

                Thread.Sleep(300); // so that progress visualization shows final results
                InvokeBootloadingFinished(state);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Stops the download in progress first, then cancels the token. The run loop notices the
        /// cancellation after the current file's reset.
        /// </summary>
        public void BootloadingAbort() {
            if(_communicator != null) {
                _communicator.Bootloading.Abort();
            }

            _cancellationTokenSource.Cancel();
        }

        #endregion
    }
}
