/*
 * Manages one RS485 bus connection and turns each service call into a request object. Connect
 * normalises the port name, starts managedServices and, in asynchronous mode, starts the
 * requestManager queue on the caller's synchronization context. Each service method then checks
 * the object's state and builds a request that carries the current SlaveAddress, ResponseTag, the
 * matching Finished handler list and managedServices. It hands that request to
 * requestManager.HandleRequest and keeps the returned transaction in Response. Disconnect stops
 * the queue before the port. Dispose releases requestManager and then managedServices, after which
 * most members throw ObjectDisposedException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Jalvalio.RS485.CommunicationFoundation.Internal;

namespace Jalvalio.RS485.CommunicationFoundation
{
    /// <summary>
    /// One instance holds at most one open port. RunMode is fixed at construction, while
    /// SlaveAddress and ResponseTag can change between calls, so consecutive requests may go to
    /// different slaves over the same connection.
    /// </summary>
    public sealed class RS485Services : IRS485Services, IDisposable
    {
        /// <summary>
        /// Set at the end of Dispose(bool) and never cleared, so a disposed instance cannot be
        /// reconnected. Members that throw read it through ThrowExceptionIfDisposed; IsConnected,
        /// Response and RequestsInQueue read it directly and return a default instead.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Holds this lower-case default until Connect stores the normalised port name.
        /// </summary>
        private string comPort = "com1";
        /// <summary>
        /// True only between a successful Connect and the next Disconnect. Connect refuses to run
        /// while it is true, and every request method refuses to run while it is false, through
        /// ThrowExceptionIfNotConnected.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// Holds 255 until Connect stores the caller's address.
        /// </summary>
        private byte masterAddress = 255;

        /// <summary>
        /// Starts as null and is overwritten by every request method, Reset included. It therefore
        /// holds only the transaction of the latest call, and the transactions of earlier calls are
        /// no longer reachable through this object.
        /// </summary>
        private IRS485Transaction response = null;

        /// <summary>
        /// Every request passes through its HandleRequest. Its asynchronous mode is started by
        /// Connect and stopped by Disconnect only when runMode is Asynchronous. Dispose sets the
        /// field to null; request methods call CheckPrerequisites first, and it throws on a
        /// disposed object before this field is used.
        /// </summary>
        private RequestManager requestManager = new RequestManager();
        /// <summary>
        /// The port layer. Connect starts it with the port name and master address, Disconnect
        /// stops it, MaxAttempts and AuthorizationLevel read and write through it, and every
        /// request receives it as managedServices. Dispose sets it to null after disposing it.
        /// </summary>
        private ManagedServices managedServices = new ManagedServices();

        /// <summary>
        /// Leaves runMode at its field initialiser, Synchronous. No port is opened here; nothing
        /// touches the bus until Connect.
        /// </summary>
        public RS485Services()
        {
        }

        /// <summary>
        /// The field initialisers and the chained parameterless constructor run first, and then
        /// runMode is overwritten with the caller's mode, before any Connect can read it.
        /// </summary>
        public RS485Services(RS485ServicesRunMode runMode) : this()
        {
            // The run mode can only be set here. The parameterless constructor keeps Synchronous.
            this.runMode = runMode;
        }

        #region warning event handler declarations (internal use only)

        /// <summary>
        /// Each of these fields holds the multicast handler list of one Finished event. A field is
        /// null while nothing is subscribed, and it is passed as responseHandler to the matching
        /// request exactly as it stands at the time of the call.
        /// </summary>
        private Action<IRS485Transaction> readIdentificationFinished;
        private Action<IRS485Transaction> readDiagnosticServicesFinished;
        private Action<IRS485Transaction> readErrorBufferFinished;
        private Action<IRS485Transaction> readErrorBufferEnvDataFinished;
        private Action<IRS485Transaction> clearErrorBufferFinished;
        private Action<IRS485Transaction> readDataByIdFinished;
        private Action<IRS485Transaction> writeDataByIdFinished;
        private Action<IRS485Transaction> getDataByIdFinished;
        private Action<IRS485Transaction> downloadDataByIdFinished;
        private Action<IRS485Transaction> downloadDataByAddressFinished;
        private Action<IRS485Transaction> uploadDataByIdFinished;
        private Action<IRS485Transaction> uploadDataByIdInternFinished;
        private Action<IRS485Transaction> uploadDataByAddressFinished;
        /// <summary>
        /// The bootloader connect handler list. Like the others, it is changed only through its
        /// event accessors, which replace the whole delegate rather than modifying it.
        /// </summary>
        private Action<IRS485Transaction> bootloaderConnectFinished;

        #endregion

        #region RS485Services Properties

        /// <summary>
        /// Written only by the run-mode constructor. Connect, Disconnect and RequestsInQueue branch
        /// on it, so all three see the same mode for the whole life of the object.
        /// </summary>
        private RS485ServicesRunMode runMode = RS485ServicesRunMode.Synchronous;
        /// <summary>
        /// Fixed for the object's lifetime, because the property has no setter.
        /// </summary>
        public RS485ServicesRunMode RunMode
        {
            get { return this.runMode; }
        }

        /// <summary>
        /// Returns "com1" before the first Connect and the trimmed, upper-case name after it.
        /// Disconnect does not reset it, so after a Disconnect it still shows the last port that
        /// was used.
        /// </summary>
        public string ComPort
        {
            get { return this.comPort; }
        }

        /// <summary>
        /// Returns 255 before the first Connect and the caller's address after it. Like ComPort, it
        /// keeps that value after Disconnect.
        /// </summary>
        public byte MasterAddress
        {
            get { return this.masterAddress; }
        }

        /// <summary>
        /// Defaults to 0 and is not checked here. It can be set before or after Connect, because
        /// only the request methods read it.
        /// </summary>
        private byte slaveAddress;
        /// <summary>
        /// Read when each request is created, so a queued request keeps the address that was
        /// current at the time of the call.
        /// </summary>
        public byte SlaveAddress
        {
            get { return this.slaveAddress; }
            set { this.slaveAddress = value; }
        }

        /// <summary>
        /// Not cached in this class: each get and set goes straight to managedServices. Only the
        /// disposed check applies, so it can be read or set before Connect and while disconnected.
        /// </summary>
        public byte MaxAttempts
        {
            get
            {
                // Unlike IsConnected and Response, these accessors throw ObjectDisposedException
                // after Dispose.
                this.ThrowExceptionIfDisposed();
                return this.managedServices.GetMaxAttempts();
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                this.managedServices.SetMaxAttempts(value);
            }
        }

        /// <summary>
        /// Like MaxAttempts, it is forwarded to managedServices on every access and needs no
        /// connection. The enum's member order fixes the numeric value that the lower layer
        /// receives.
        /// </summary>
        public RS485AuthorizationLevel AuthorizationLevel
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.managedServices.GetAuthorizationLevel();
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                this.managedServices.SetAuthorizationLevel(value);
            }
        }

        /// <summary>
        /// Callers can use this before a request to avoid the "not connected" exception that
        /// CheckPrerequisites throws.
        /// </summary>
        public bool IsConnected
        {
            // Returns false after Dispose instead of throwing, even though isConnected is not
            // cleared by Dispose.
            get { return disposed ? false : this.isConnected; }
        }

        public IRS485Transaction Response
        {
            // In asynchronous mode every request method stores null here, because queued requests
            // return nothing. Response therefore holds a transaction only in synchronous mode;
            // asynchronous results come through the Finished events.
            get { return disposed ? null : this.response; }
        }

        /// <summary>
        /// Null by default. Its value is handed unchanged to each request's constructor together
        /// with the slave address, so each request carries the tag that was current when it was
        /// created.
        /// </summary>
        private object responseTag;
        /// <summary>
        /// Passed to each request when it is created. Changing it later does not affect requests
        /// that are already queued.
        /// </summary>
        public object ResponseTag
        {
            get { return this.responseTag; }
            set { this.responseTag = value; }
        }

        /// <summary>
        /// The conditional is evaluated disposed first, then mode. That order means requestManager
        /// is not read after Dispose has set it to null.
        /// </summary>
        public int RequestsInQueue
        {
            // Always 0 in synchronous mode and after Dispose, because only the async queue is
            // counted.
            get { return disposed ? 0 : this.runMode == RS485ServicesRunMode.Asynchronous ? this.requestManager.RemainingAsyncRequests : 0; }
        }

        #endregion

        #region RS485Services Warning Events

        /// <summary>
        /// Its handlers are captured by ReadIdentification for each call.
        /// </summary>
        public event Action<IRS485Transaction> ReadIdentificationFinished
        {
            add
            {
                // Lock-free add: Combine builds a new delegate, and CompareExchange stores it only
                // if the field still holds tmp. If another thread changed the field in between,
                // the loop retries with the value it found.
                Action<IRS485Transaction> currentHandler = this.readIdentificationFinished;
                // tmp is the value the loop expects the field to still hold when it writes.
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    // Combine with a null value returns tmp itself, so subscribing null writes
                    // back the same list and ends the loop without changing anything.
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    // CompareExchange returns the field's previous value. Example: threads adding
                    // A and B at the same time both start from null. The first swap stores A and
                    // gets null back, so it stops. The second gets A back, which is not its null,
                    // so it loops and stores Combine(A, B).
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readIdentificationFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                // Same lock-free pattern as add. Remove on a handler that is not subscribed leaves
                // the list unchanged and still ends the loop.
                Action<IRS485Transaction> currentHandler = this.readIdentificationFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    // Delegate.Remove takes out the last occurrence of value. A handler added
                    // twice therefore needs two removes before it stops being called.
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readIdentificationFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by ReadDiagnosticServices for each call.
        /// </summary>
        public event Action<IRS485Transaction> ReadDiagnosticServicesFinished
        {
            // Every accessor in this region repeats the ReadIdentificationFinished loop. Each must
            // name its own field both where it first reads the field and inside the
            // CompareExchange, or it would subscribe to a different event.
            add
            {
                Action<IRS485Transaction> currentHandler = this.readDiagnosticServicesFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readDiagnosticServicesFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.readDiagnosticServicesFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readDiagnosticServicesFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by ReadErrorBuffer for each call.
        /// </summary>
        public event Action<IRS485Transaction> ReadErrorBufferFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.readErrorBufferFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readErrorBufferFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.readErrorBufferFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readErrorBufferFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by ReadErrorBufferEnvData, whatever errorCode was passed.
        /// </summary>
        public event Action<IRS485Transaction> ReadErrorBufferEnvDataFinished
        {
            // Requests for different error codes share this one handler list, so a handler tells
            // the calls apart only through the transaction it receives.
            add
            {
                Action<IRS485Transaction> currentHandler = this.readErrorBufferEnvDataFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readErrorBufferEnvDataFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.readErrorBufferEnvDataFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readErrorBufferEnvDataFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by ClearErrorBuffer for each call.
        /// </summary>
        public event Action<IRS485Transaction> ClearErrorBufferFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.clearErrorBufferFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.clearErrorBufferFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.clearErrorBufferFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.clearErrorBufferFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by ReadDataById for each id requested.
        /// </summary>
        public event Action<IRS485Transaction> ReadDataByIdFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.readDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.readDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.readDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by WriteDataById for each id and value written.
        /// </summary>
        public event Action<IRS485Transaction> WriteDataByIdFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.writeDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.writeDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.writeDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.writeDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by GetDataById, which is a separate request type from
        /// ReadDataById.
        /// </summary>
        public event Action<IRS485Transaction> GetDataByIdFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.getDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.getDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.getDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.getDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by DownloadDataById for each block sent.
        /// </summary>
        public event Action<IRS485Transaction> DownloadDataByIdFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.downloadDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.downloadDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.downloadDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.downloadDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by DownloadDataByAddress for each block sent.
        /// </summary>
        public event Action<IRS485Transaction> DownloadDataByAddressFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.downloadDataByAddressFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.downloadDataByAddressFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.downloadDataByAddressFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.downloadDataByAddressFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by UploadDataById.
        /// </summary>
        public event Action<IRS485Transaction> UploadDataByIdFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.uploadDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.uploadDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.uploadDataByIdFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.uploadDataByIdFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by UploadDataByIdIntern only, not by UploadDataById.
        /// </summary>
        public event Action<IRS485Transaction> UploadDataByIdInternFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.uploadDataByIdInternFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.uploadDataByIdInternFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.uploadDataByIdInternFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.uploadDataByIdInternFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by UploadDataByAddress.
        /// </summary>
        public event Action<IRS485Transaction> UploadDataByAddressFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.uploadDataByAddressFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.uploadDataByAddressFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.uploadDataByAddressFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.uploadDataByAddressFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        /// <summary>
        /// Its handlers are captured by BootloaderConnect.
        /// </summary>
        public event Action<IRS485Transaction> BootloaderConnectFinished
        {
            add
            {
                Action<IRS485Transaction> currentHandler = this.bootloaderConnectFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Combine(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.bootloaderConnectFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
            remove
            {
                Action<IRS485Transaction> currentHandler = this.bootloaderConnectFinished;
                Action<IRS485Transaction> tmp;

                do
                {
                    tmp = currentHandler;
                    var newEventHandler = (Action<IRS485Transaction>)Delegate.Remove(tmp, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.bootloaderConnectFinished, newEventHandler, tmp);
                }
                while (currentHandler != tmp);
            }
        }

        #endregion

        #region RS485Services Methods

        /// <summary>
        /// Runs its steps in this order: the disposed check, the already-connected check,
        /// normalising the port name, storing the fields, starting the port, starting the async
        /// queue if needed, and finally setting the connected flag.
        /// </summary>
        public void Connect(string comPort, byte masterAddress)
        {
            // Connect does its own disposed check instead of using CheckPrerequisites, because it
            // needs the opposite connection state from the request methods.
            this.ThrowExceptionIfDisposed();

            // A second Connect without a Disconnect throws, so the port and the async mode are
            // never started twice.
            if (this.isConnected)
            {
                // The German message tells the caller to call Disconnect first. Nothing in this
                // class has been changed by the time it is thrown.
                throw new RS485CommunicationFoundationException("Bereits verbunden. Bitte trennen Sie zuerst die Verbindung, indem Sie die Methode Disconnect() aufrufen.");
            }

            // A null comPort throws NullReferenceException here. Normalising turns " com3" into
            // "COM3", so ComPort holds the upper-case form after Connect.
            comPort = comPort.Trim().ToUpper();

            // Werte initialisieren
            this.comPort = comPort;
            // Both fields are stored before managedServices.Start. If Start throws, ComPort and
            // MasterAddress show the attempted values while IsConnected stays false.
            this.masterAddress = masterAddress;

            // den logischen COM-Port starten
            this.managedServices.Start(comPort, masterAddress);

            // In synchronous mode no scheduler is captured, so the synchronization-context
            // requirement below applies only in asynchronous mode.
            if (this.runMode == RS485ServicesRunMode.Asynchronous)
            {
                // FromCurrentSynchronizationContext throws InvalidOperationException on a thread
                // without a SynchronizationContext. In asynchronous mode, Connect must therefore
                // be called from a thread that has one, such as a UI thread, and the Finished
                // events later run on that thread.
                this.requestManager.StartAsyncMode(TaskScheduler.FromCurrentSynchronizationContext());
            }

            // Set only after the port and the async mode have both started. An exception from
            // either step leaves IsConnected false.
            this.isConnected = true;
        }

        /// <summary>
        /// Shorthand for Disconnect(false), with the same disposed check and the same silent return
        /// when not connected.
        /// </summary>
        public void Disconnect()
        {
            // Does not wait, so requests still queued are not run before the port closes.
            this.Disconnect(false);
        }

        /// <summary>
        /// The argument matters only in asynchronous mode; in synchronous mode it is never read.
        /// </summary>
        public void Disconnect(bool waitUntilRequestsInQueueAreHandled)
        {
            // A disposed object throws here even though it may never have been disconnected,
            // because Dispose does not clear isConnected.
            this.ThrowExceptionIfDisposed();

            if (!this.isConnected)
            {
                // Calling Disconnect while not connected does nothing and does not throw.
                return;
            }

            // Because the queue is stopped first, a later Connect starts from an empty queue after
            // managedServices has been restarted.
            if (this.runMode == RS485ServicesRunMode.Asynchronous)
            {
                // The queue is stopped before the port is closed, so no background request uses
                // the port while it shuts down. With false, requests still in the queue are not
                // run before the port closes.
                this.requestManager.StopAsyncMode(waitUntilRequestsInQueueAreHandled);
            }

            // den logischen COM-Port schließen und alle Ressourcen freigeben
            this.managedServices.Stop();

            // Cleared only after both stop calls return, so an exception from either leaves
            // IsConnected true and a later Disconnect tries the whole sequence again.
            this.isConnected = false;
        }

        /// <summary>
        /// There is no ResetFinished event or handler field, so in asynchronous mode the caller
        /// learns nothing from the object about when the reset was handled.
        /// </summary>
        public void Reset()
        {
            // Throws if the object is disposed or not connected, before any request object is
            // built.
            this.CheckPrerequisites();

            // Reset passes no callback, so no completion event is raised for it.
            this.response = this.requestManager.HandleRequest(new ResetRequest(responseHandler: null,
                                                                                   slaveAddress: this.SlaveAddress,
                                                                                   responseTag: this.ResponseTag,
                                                                                   managedServices: this.managedServices));
        }

        /// <summary>
        /// Every service method from here on follows the same steps. It checks the prerequisites,
        /// builds one request from the current SlaveAddress and ResponseTag, the method's own
        /// handler field and managedServices, hands it to HandleRequest and stores the result in
        /// response.
        /// </summary>
        public void ReadIdentification()
        {
            this.CheckPrerequisites();

            // The handler list is read when the request is created. Handlers added after this call
            // miss its result, and handlers removed after it still receive it.
            this.response = this.requestManager.HandleRequest(new ReadIdentificationRequest(responseHandler: this.readIdentificationFinished,
                                                                                            slaveAddress: this.SlaveAddress,
                                                                                            responseTag: this.ResponseTag,
                                                                                            managedServices: this.managedServices));
        }

        /// <summary>
        /// Uses readDiagnosticServicesFinished, so only handlers subscribed to
        /// ReadDiagnosticServicesFinished see this result.
        /// </summary>
        public void ReadDiagnosticServices()
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new ReadDiagnosticServicesRequest(responseHandler: this.readDiagnosticServicesFinished,
                                                                                                slaveAddress: this.SlaveAddress,
                                                                                                responseTag: this.ResponseTag,
                                                                                                managedServices: this.managedServices));
        }

        /// <summary>
        /// Same pattern with readErrorBufferFinished. No parameter is sent beyond the slave address
        /// and tag.
        /// </summary>
        public void ReadErrorBuffer()
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new ReadErrorBufferRequest(responseHandler: this.readErrorBufferFinished,
                                                                                            slaveAddress: this.SlaveAddress,
                                                                                            responseTag: this.ResponseTag,
                                                                                            managedServices: this.managedServices));
        }

        /// <summary>
        /// errorCode is passed through unchanged; this class does not check its range.
        /// </summary>
        public void ReadErrorBufferEnvData(uint errorCode)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new ReadErrorBufferEnvDataRequest(responseHandler: this.readErrorBufferEnvDataFinished,
                                                                                                    slaveAddress: this.SlaveAddress,
                                                                                                    responseTag: this.ResponseTag, 
                                                                                                    errorCode: errorCode,
                                                                                                    managedServices: this.managedServices));
        }

        /// <summary>
        /// Takes no argument and reports through ClearErrorBufferFinished, not through any of the
        /// read events.
        /// </summary>
        public void ClearErrorBuffer()
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new ClearErrorBufferRequest(responseHandler: this.clearErrorBufferFinished,
                                                                                            slaveAddress: this.SlaveAddress,
                                                                                            responseTag: this.ResponseTag,
                                                                                            managedServices: this.managedServices));
        }

        /// <summary>
        /// The byte type limits id to 0 to 255, and this class applies no further check to it.
        /// </summary>
        public void ReadDataById(byte id)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new ReadDataByIdRequest(responseHandler: this.readDataByIdFinished,
                                                                                        slaveAddress: this.SlaveAddress,
                                                                                        responseTag: this.ResponseTag,
                                                                                        id: id,
                                                                                        managedServices: this.managedServices));
        }

        /// <summary>
        /// The value is passed as a 32-bit unsigned integer. How many of its bytes go on the bus is
        /// decided by WriteDataByIdRequest, not here.
        /// </summary>
        public void WriteDataById(byte id, uint value)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new WriteDataByIdRequest(responseHandler: this.writeDataByIdFinished,
                                                                                        slaveAddress: this.SlaveAddress,
                                                                                        responseTag: this.ResponseTag,
                                                                                        id: id,
                                                                                        value: value,
                                                                                        managedServices: this.managedServices));
        }
        
        /// <summary>
        /// Reads its own handler field, getDataByIdFinished, so ReadDataById subscribers are not
        /// called for this request.
        /// </summary>
        public void GetDataById(byte id)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new GetDataByIdRequest(responseHandler: this.getDataByIdFinished,
                                                                                        slaveAddress: this.SlaveAddress,
                                                                                        responseTag: this.ResponseTag,
                                                                                        id: id,
                                                                                        managedServices: this.managedServices));
        }

        /// <summary>
        /// data and dataLength are handed over as given; this class does not compare the length
        /// with the array size.
        /// </summary>
        public void DownloadDataById(byte id, byte[] data, int dataLength)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new DownloadDataByIdRequest(responseHandler: this.downloadDataByIdFinished,
                                                                                            slaveAddress: this.SlaveAddress,
                                                                                            responseTag: this.ResponseTag,
                                                                                            id: id,
                                                                                            data: data,
                                                                                            dataLength: dataLength,
                                                                                            managedServices: this.managedServices));
        }

        /// <summary>
        /// The address is passed to the request as memoryAddress. Like DownloadDataById, this
        /// method does not check data or dataLength.
        /// </summary>
        public void DownloadDataByAddress(uint address, byte[] data, int dataLength)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new DownloadDataByAddressRequest(responseHandler: this.downloadDataByAddressFinished,
                                                                                                    slaveAddress: this.SlaveAddress,
                                                                                                    responseTag: this.ResponseTag,
                                                                                                    memoryAddress: address,
                                                                                                    data: data,
                                                                                                    dataLength: dataLength,
                                                                                                    managedServices: this.managedServices));
        }

        /// <summary>
        /// Builds UploadDataByIdRequest with uploadDataByIdFinished. UploadDataByIdIntern below
        /// uses a different request type and a different handler field.
        /// </summary>
        public void UploadDataById(byte id)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new UploadDataByIdRequest(responseHandler: this.uploadDataByIdFinished,
                                                                                        slaveAddress: this.SlaveAddress,
                                                                                        responseTag: this.ResponseTag,
                                                                                        id: id,
                                                                                        managedServices: this.managedServices));
        }

        /// <summary>
        /// Reads uploadDataByIdInternFinished at call time, following the same capture rule as the
        /// other request methods.
        /// </summary>
        public void UploadDataByIdIntern(byte id)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new UploadDataByIdInternRequest(responseHandler: this.uploadDataByIdInternFinished,
                                                                                                slaveAddress: this.SlaveAddress,
                                                                                                responseTag: this.ResponseTag,
                                                                                                id: id,
                                                                                                managedServices: this.managedServices));
        }

        /// <summary>
        /// Only the length is sent; the uploaded bytes come back in the transaction.
        /// </summary>
        public void UploadDataByAddress(uint address, int dataLength)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new UploadDataByAddressRequest(responseHandler: this.uploadDataByAddressFinished,
                                                                                                slaveAddress: this.SlaveAddress,
                                                                                                responseTag: this.ResponseTag,
                                                                                                memoryAddress: address,
                                                                                                dataLength: dataLength,
                                                                                                managedServices: this.managedServices));
        }

        /// <summary>
        /// headerRecord is passed through unchanged; this class does not check it for null.
        /// </summary>
        public void BootloaderConnect(byte[] headerRecord)
        {
            this.CheckPrerequisites();

            this.response = this.requestManager.HandleRequest(new BootloaderConnectRequest(responseHandler: this.bootloaderConnectFinished,
                                                                                          slaveAddress: this.SlaveAddress,
                                                                                          responseTag: this.ResponseTag,
                                                                                          headerRecord: headerRecord,
                                                                                          managedServices: this.managedServices));
        }

        #endregion

        /// <summary>
        /// The disposed check comes first, so a disposed object reports ObjectDisposedException
        /// rather than "not connected".
        /// </summary>
        private void CheckPrerequisites()
        {
            this.ThrowExceptionIfDisposed();
            this.ThrowExceptionIfNotConnected();
        }

        /// <summary>
        /// Reads the field isConnected rather than the IsConnected property, so it ignores
        /// disposed; CheckPrerequisites makes up for this by checking disposed first.
        /// </summary>
        private void ThrowExceptionIfNotConnected()
        {
            if (!this.isConnected)
            {
                // The German message asks the caller to make sure Connect was called. It is the
                // same exception type that Connect throws on a second connection.
                throw new RS485CommunicationFoundationException("Nicht verbunden. Stellen Sie sicher, dass die Methode Connect() bereits aufgerufen wurde.");
            }
        }

        #region dispose pattern

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose calls SuppressFinalize. In that
        /// case Dispose(false) only sets disposed.
        /// </summary>
        ~RS485Services()
        {
            // Dispose(false) leaves the managed members alone, since they may already have been
            // finalized.
            this.Dispose(false);
        }

        /// <summary>
        /// Can be called more than once: later calls find disposed already true and return at once,
        /// and a repeated SuppressFinalize has no further effect.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released everything, so the finalizer would have nothing
            // left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose does not call Disconnect. Disposing requestManager first ends the background
        /// loop before the services it uses are released.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // This guard makes every call after the first, from Dispose or from the finalizer, do
            // nothing.
            if (this.disposed)
                return;

            // True only on the path from the public Dispose, where the managed members are still
            // alive and may be disposed.
            if (disposing)
            {
                // managed resources
                if (this.requestManager != null)
                {
                    // The background loop is cancelled here, which waits up to 5000 ms for a
                    // running request.
                    this.requestManager.Dispose();
                    // Setting the field to null lets the manager be collected and makes the null
                    // check above meaningful if this block is ever reached again.
                    this.requestManager = null;
                }

                // Checked separately from requestManager, so the port layer is still disposed even
                // when requestManager is already null.
                if (this.managedServices != null)
                {
                    this.managedServices.Dispose();
                    // After this point every method that reaches managedServices has already
                    // thrown in ThrowExceptionIfDisposed.
                    this.managedServices = null;
                }
            }

            // unmanaged resources
            // nothing to do here

            this.disposed = true;
        }

        #endregion  // dispose pattern

        /// <summary>
        /// Shared by the property accessors, Connect, Disconnect and CheckPrerequisites, so all of
        /// them report disposal the same way.
        /// </summary>
        private void ThrowExceptionIfDisposed()
        {
            if (this.disposed)
            {
                // The class is sealed, so GetType().Name is always "RS485Services", and that
                // becomes the exception's ObjectName.
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }
    }
}
