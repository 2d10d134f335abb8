/*
 * Runs a firmware transfer through the RS485 advanced services and turns each bootloader callback
 * into a BootloadingResponseModel update. Download takes the single semaphore slot, attaches
 * servicesCallback and starts the transfer, then waits on the semaphore again until the callback
 * releases it on a final state. Download and the callback share the timestamps, the cancellation
 * source and the success flag. Abort only sets the flag, which the next callback turns into
 * Aborted.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Jalvalio.InverterCommunication.Bootloading;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.CommunicationFoundation.Advanced;


namespace Jalvalio.InverterCommunication.Bootloading
{
    using DateTime = System.DateTime;
    public class BootloadingResponseModel
    {
        public BootloadingResponseState State { get; set; }
        public double Progress { get; set; }
    }

    public class Rs485Bootloading : IBootloading
    {
        /// <summary>
        /// Limit in seconds, measured from the start or from the last OK Bootloading callback, and
        /// checked only when a callback arrives.
        /// </summary>
        private const int TIMEOUT_BOOTLOADING_s = 30;

        private readonly IRS485AdvancedServices advancedServices;
        private Action<BootloadingResponseModel> publishProgress;

        /// <summary>
        /// One slot: Download takes it, then waits on it a second time until servicesCallback
        /// releases it, so a concurrent Download waits for the running one.
        /// </summary>
        private readonly Semaphore waitReady;
        private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Reset at each OK Bootloading callback, so both the 30 s limit and the 5 s
        /// ServiceNotSupported check count from the last progress.
        /// </summary>
        private DateTime timeoutStart;
        private DateTime bootloadingStart;
        private DateTime lastCallbackTimestamp;
        /// <summary>
        /// Set only by the Finished state and returned by Download.
        /// </summary>
        private bool downloadSuccessfull;

        public Rs485Bootloading(IRS485Services services, IRS485AdvancedServices advancedServices)
        {
            this.advancedServices = advancedServices;
            this.publishProgress = null;
            this.waitReady = new Semaphore(1, 1);
            this.downloadSuccessfull = false;
        }

        public bool Download(System.Collections.Generic.IEnumerable<byte> fileContent, Action<BootloadingResponseModel> publishProgress)
        {
            var acquired = false;
            try
            {
                waitReady.WaitOne();
                acquired = true;
                downloadSuccessfull = false;
                cancellationTokenSource = new CancellationTokenSource();
                timeoutStart = DateTime.Now;
                bootloadingStart = DateTime.Now;
                lastCallbackTimestamp = DateTime.Now;

                var data = fileContent.ToArray();
                var length = fileContent.Count();
                // Checked after the slot is taken, so this exception reaches the catch below,
                // which frees the slot and replaces it with the generic start exception.
                if (publishProgress == null)
                {
                    throw new ArgumentNullException("publishProgress");
                }
                this.publishProgress = publishProgress;
                advancedServices.PerformBootloadingContinuation += servicesCallback;
                advancedServices.PerformBootloading(data, length);

                // Returns when servicesCallback reports a final state; the Release right after
                // frees the slot for the next Download.
                waitReady.WaitOne();
                advancedServices.PerformBootloadingContinuation -= servicesCallback;
                waitReady.Release();

                return downloadSuccessfull;
            }
            catch (Exception)
            {
                // Only a call that took the slot detaches the handler and releases it, so a
                // failure in the first WaitOne frees nothing.
                if (acquired)
                {
                    advancedServices.PerformBootloadingContinuation -= servicesCallback;
                    waitReady.Release();
                }
                throw new Exception("RS485 Bootloading Start");
            }
        }

        public void Abort()
        {
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Returns false once a final state is reached and true otherwise. Timeout is checked
        /// first, then abort, then the bootloader state. So a callback 31 s after the last OK
        /// Bootloading callback reports Timeout even with state Finished, and the download stays
        /// unsuccessful.
        /// </summary>
        private bool servicesCallback(RS485BootloaderState state, RS485ResponseCode responseCode, float progress)
        {
            var timestamp = DateTime.Now - bootloadingStart;
            var timestampInterval = DateTime.Now - lastCallbackTimestamp;
            System.Diagnostics.Debug.WriteLine(
                string.Format("State: {0}, ResponseCode: {1}, Progress: {2:0.000}%, Timestamp: {3:0.000}s, Interval: {4:0.000}",
                state,
                responseCode,
                progress,
                timestamp.TotalSeconds,
                timestampInterval.TotalSeconds));
            try
            {
                var isFinished = false;
                var timeout = DateTime.Now - timeoutStart;
                BootloadingResponseState responseState = BootloadingResponseState.Conecting;
                if (timeout.TotalSeconds > TIMEOUT_BOOTLOADING_s)
                {
                    responseState = BootloadingResponseState.Timeout;
                    isFinished = true;
                }
                else if (cancellationTokenSource.IsCancellationRequested)
                {
                    responseState = BootloadingResponseState.Aborted;
                    isFinished = true;
                }
                else
                {
                    switch (state)
                    {
                        case RS485BootloaderState.Connecting:
                            responseState = BootloadingResponseState.Conecting;
                            // Connecting reports zero progress whatever value arrives.
                            progress = 0;
                            break;
                        case RS485BootloaderState.Bootloading:
                            if (responseCode == RS485ResponseCode.OK)
                            {
                                timeoutStart = DateTime.Now;
                            }
                            responseState = BootloadingResponseState.Download;
                            break;
                        case RS485BootloaderState.Corrupt:
                            responseState = BootloadingResponseState.FileError;
                            isFinished = true;
                            break;
                        case RS485BootloaderState.Finished:
                            responseState = BootloadingResponseState.Finished;
                            downloadSuccessfull = true;
                            isFinished = true;
                            break;
                    }
                    // A Finished state keeps its result even with ServiceNotSupported.
                    if (responseCode == RS485ResponseCode.ServiceNotSupported && state != RS485BootloaderState.Finished)
                    {
                        // The threshold is compared in milliseconds, so it is reached before the
                        // overall timeout ends the transfer.
                        if (timeout.TotalMilliseconds > 5000)
                        {
                            responseState = BootloadingResponseState.PlatformIncompatible;
                            isFinished = true;
                        }
                    }
                }

                // Published on a thread-pool task so the callback returns without waiting for the
                // subscriber; each task captures this call's state and progress.
                System.Threading.Tasks.Task.Factory.StartNew(() => publishProgress(new BootloadingResponseModel() { Progress = progress, State = responseState }) , CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
                if (isFinished)
                {
                    // Only final states release the slot that the waiting Download is blocked on.
                    waitReady.Release();
                }
                lastCallbackTimestamp = DateTime.Now;
                return !isFinished;
            }
            catch (Exception)
            {
                throw new Exception("RS485 Bootloading Callback");
            }
        }
    }
}
