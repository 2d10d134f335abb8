/*
 * Runs RS485 requests either directly on the caller's thread or, in async mode, from a queue that
 * one background task drains. StartAsyncMode switches HandleRequest from running a request to
 * enqueuing it, and starts the loop that runs queued requests in order. Each result is passed to
 * the request's ResponseHandler on the TaskScheduler given at start. StopAsyncMode cancels the
 * loop, optionally after the queue has drained, and leaves a fresh token source for the next
 * start. After Dispose, any public call throws ObjectDisposedException.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    /// <summary>
    /// Holds at most one background loop at a time; mainTask being non-null marks a running loop.
    /// </summary>
    internal sealed class RequestManager : IRequestManager, IDisposable
    {
        private Task mainTask = null;
        private bool disposed = false;
        private bool asyncMode = false;
        private TaskScheduler taskScheduler = null;
        /// <summary>
        /// Replaced after each stop, because a cancelled source cannot be reset and a second start
        /// needs an uncancelled token.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        private ConcurrentQueue<IRequestObject> asyncRequests = new ConcurrentQueue<IRequestObject>();

        public int RemainingAsyncRequests
        {
            get { return this.asyncRequests.Count; }
        }

        /// <summary>
        /// In sync mode, returns the transaction from Request. In async mode, returns null at once,
        /// and the result arrives later through the request's ResponseHandler.
        /// </summary>
        public IRS485Transaction HandleRequest(IRequestObject requestObject)
        {
            this.ThrowExceptionIfDisposed();

            if (this.asyncMode)
            {
                this.asyncRequests.Enqueue(requestObject);
            }
            else
            {
                return requestObject.Request();
            }

            return null;
        }

        public void StartAsyncMode(TaskScheduler taskScheduler)
        {
            this.ThrowExceptionIfDisposed();

            // Starting twice without a stop in between is rejected, so two loops never dequeue
            // from the same queue.
            if (this.mainTask != null)
            {
                throw new RS485CommunicationFoundationException("Der asynchrone Modus wurde bereits gestartet. Beenden Sie den asynchronen Modus zuerst, bevor Sie ihn erneut starten.");
            }

            if (taskScheduler == null)
            {
                throw new RS485CommunicationFoundationException("Sie müssen einen TaskScheduler aus demjenigen Thread-Context angeben, in dem die asynchronen Response-Events ausgeführt werden sollen.");
            }

            this.taskScheduler = taskScheduler;
            this.asyncMode = true;

            // The token is read once here, so the loop keeps watching this source even after
            // StopAsyncMode replaces the field.
            var cancelationToken = this.cancellationTokenSource.Token;

            // Den Haupttask starten
            this.mainTask = Task.Factory.StartNew(() =>
            {
                // When the queue is empty, the loop goes straight back to this check without
                // waiting or sleeping, until cancellation is requested.
                while (!cancelationToken.IsCancellationRequested)
                {
                    if (!this.asyncRequests.Any())
                    {
                        continue;
                    }

                    IRequestObject requestObject;

                    if (this.asyncRequests.TryDequeue(out requestObject))
                    {
                        IRS485Transaction response;

                        try
                        {
                            response = requestObject.Request();
                        }
                        catch (Exception)
                        {
                            // A failing request must not end the loop; later requests still run.
                            continue;
                        }
                        // This is reached only when Request returned normally; a request that
                        // threw never calls its handler.
                        var responseHandler = requestObject.ResponseHandler;

                        // Response and handler are passed as the task's state object rather than
                        // captured by the lambda.
                        var tupleData = new Tuple<IRS485Transaction, Action<IRS485Transaction>>(response, responseHandler);

                        // The handler runs on the scheduler given at start and is not awaited, so
                        // the loop moves on to the next request at once. Because
                        // CancellationToken.None is passed, handlers that are already scheduled
                        // still run after a stop.
                        Task.Factory.StartNew(state =>
                        {
                            var data = state as Tuple<IRS485Transaction, Action<IRS485Transaction>>;

                            if (data != null)
                            {
                                // With no handler set, the response is dropped.
                                if (data.Item2 != null)
                                    data.Item2(data.Item1);
                            }
                        },
                        tupleData,
                        CancellationToken.None,
                        TaskCreationOptions.None,
                        taskScheduler);
                    }
                }
            }
            , cancelationToken);
        }

        public void StopAsyncMode(bool waitForRemainingAsyncRequests)
        {
            this.ThrowExceptionIfDisposed();
            
            if (!this.asyncMode)
            {
                throw new RS485CommunicationFoundationException("Diese Methode kann nur im asynchronen Modus genutzt werden.");
            }

            if (this.mainTask != null)
            {
                // Polls every 100 ms until the queue is empty. The count falls when an item is
                // dequeued, not when it finishes, so the last request may still be running when
                // this loop ends.
                if (waitForRemainingAsyncRequests)
                {
                    while (this.RemainingAsyncRequests != 0)
                    {
                        Thread.Sleep(100);
                    }
                }

                this.cancellationTokenSource.Cancel();
                // The loop checks the token only at the top of each pass, so a request in progress
                // completes first, within the 5000 ms wait.
                this.mainTask.Wait(5000);
                this.mainTask.Dispose();
                this.mainTask = null;

                this.cancellationTokenSource.Dispose();
                this.cancellationTokenSource = new CancellationTokenSource();
            }

            this.asyncMode = false;
        }

        #region dispose pattern

        ~RequestManager()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When called from the finalizer (disposing false), the task and token source are left
        /// alone and the object is only marked as disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                if (this.mainTask != null)
                {
                    this.cancellationTokenSource.Cancel();
                    this.mainTask.Wait(5000);
                    this.mainTask.Dispose();
                    this.mainTask = null;
                }

                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Dispose();
                    this.cancellationTokenSource = null;
                }
            }

            this.disposed = true;
        }

        #endregion  // dispose pattern

        private void ThrowExceptionIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }
    }
}
