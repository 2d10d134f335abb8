/*
 * Wraps a native RS485 stack for managed callers. Start checks that the native library file
 * exists, allocates one unmanaged payload buffer each for a request and a response transaction,
 * and starts the native service with a null-terminated ASCII port name. Each service method has
 * the native library build the shared request transaction; GetManagedResponseFromMasterRequest
 * then sends it, receives into the shared response transaction and copies that into a new managed
 * RS485Transaction. Transaction methods need a prior Start and no Dispose, while the settings
 * accessors only need no Dispose. Stack errors and size checks call Stop before throwing, so after
 * such an exception Start must be called again.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Jalvalio.RS485.CommunicationFoundation.Internal.Unmanaged;

namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    #region Class ManagedServices

    /// <summary>
    /// One instance owns one native session and two unmanaged payload buffers, so every call on it
    /// reuses the same request and response structs.
    /// </summary>
    internal sealed class ManagedServices : IManagedServices, IDisposable
    {
        #region Instance Fields

        /// <summary>
        /// Set only after the native start succeeded; cleared by Stop, including the Stop calls
        /// inside the error helpers.
        /// </summary>
        private bool started = false;
        private bool disposed = false;
        /// <summary>
        /// Payload buffers of both transactions are allocated in Start and freed in Stop; between
        /// those calls pPayload points to MaxPayloadSize bytes.
        /// </summary>
        private RS485Transaction_t unmanagedRequestTransaction;
        private RS485Transaction_t unmanagedResponseTransaction;

        #endregion

        #region Managed Methods

        /// <summary>
        /// Checks run in this order so a disposed instance reports ObjectDisposedException before
        /// any file or state check.
        /// </summary>
        public void Start(string port, byte masterAddress)
        {
            ThrowExceptionIfDisposed();
            ThrowExceptionIfDllNotExists();
            ThrowExceptionIfAlreadyStarted();
            
            // Both buffers are sized to MaxPayloadSize, which is why payload lengths are checked
            // against that limit before every copy.
            unmanagedRequestTransaction.pPayload = Marshal.AllocHGlobal(UnmanagedImports.MaxPayloadSize);
            unmanagedResponseTransaction.pPayload = Marshal.AllocHGlobal(UnmanagedImports.MaxPayloadSize);

            // One extra byte leaves a terminating zero after the ASCII bytes, e.g. "COM3" gives 5
            // bytes with the last one 0.
            byte[] byteport = new byte[port.Length + 1];

            for (int i = 0; i < byteport.Length; i++)
				byteport[i] = 0;

            byte[] asciiPort = Encoding.ASCII.GetBytes(port);
            asciiPort.CopyTo(byteport, 0);

            // The port name is copied to unmanaged memory because the native start takes a pointer
            // rather than a managed string.
            IntPtr pPort = Marshal.AllocHGlobal(byteport.Length);
            Marshal.Copy(byteport, 0, pPort, byteport.Length);

            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_start(pPort, masterAddress);
            
            // Freed before the error check so the port copy is released whether the start
            // succeeded or failed.
            Marshal.FreeHGlobal(pPort);
            ThrowExceptionOnStackError(response);
            // Reached only when the stack answered RS485_SERVICE_CALL_OK, because the check above
            // throws otherwise.
            started = true;
        }

        /// <summary>
        /// Does nothing unless started, which makes repeated calls and the calls from the error
        /// helpers and Dispose harmless.
        /// </summary>
        public void Stop()
        {
            if (!started)
                return;

            UnmanagedImports.RS485Service_stop();
            Marshal.FreeHGlobal(unmanagedRequestTransaction.pPayload);
            Marshal.FreeHGlobal(unmanagedResponseTransaction.pPayload);
            // Zeroing the pointers marks the buffers as released until the next Start allocates
            // new ones.
            unmanagedRequestTransaction.pPayload = IntPtr.Zero;
            unmanagedResponseTransaction.pPayload = IntPtr.Zero;
            started = false;
        }

        /// <summary>
        /// The managed enum value is cast straight to the native one, so both enums must share
        /// numeric values.
        /// </summary>
        public void SetAuthorizationLevel(RS485AuthorizationLevel authorizationLevel)
        {
            ThrowExceptionIfDisposed();
            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_setAuthorizationLevel((RS485AuthLevel_t)authorizationLevel);
            ThrowExceptionOnStackError(response);
        }

        public RS485AuthorizationLevel GetAuthorizationLevel()
        {
            ThrowExceptionIfDisposed();
            return (RS485AuthorizationLevel)UnmanagedImports.RS485Service_getAuthorizationLevel();
        }

        /// <summary>
        /// Works without Start; only disposal is checked.
        /// </summary>
        public void SetMaxAttempts(byte attempts)
        {
            ThrowExceptionIfDisposed();
            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_setMaxAttempts(attempts);
            ThrowExceptionOnStackError(response);
        }

        public byte GetMaxAttempts()
        {
            ThrowExceptionIfDisposed();
            return UnmanagedImports.RS485Service_getMaxAttempts();
        }

        /// <summary>
        /// The request is still sent and received through the shared transactions, but the built
        /// response is discarded.
        /// </summary>
        public IRS485Transaction Reset(byte slaveAddress)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genReset(ref unmanagedRequestTransaction, slaveAddress);
            ThrowExceptionOnStackError(response);

            GetManagedResponseFromMasterRequest();
            return null; // The device resets and not answers the request.
        }

        /// <summary>
        /// The same pattern applies to the service methods below: the native gen call fills
        /// unmanagedRequestTransaction, a failing call stops the stack and throws, otherwise the
        /// request is sent and its response returned.
        /// </summary>
        public IRS485Transaction ReadIdentification(byte slaveAddress)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genReadIdentification(ref unmanagedRequestTransaction, slaveAddress);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction ReadDiagnosticServices(byte slaveAddress)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genReadDiagnosticServices(ref unmanagedRequestTransaction, slaveAddress);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction ReadErrorBuffer(byte slaveAddress)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genReadErrorBuffer(ref unmanagedRequestTransaction, slaveAddress);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction ReadErrorBufferEnvData(byte slaveAddress, uint errorCode)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genReadErrorBufferEnvData(ref unmanagedRequestTransaction, slaveAddress, errorCode);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction ClearErrorBuffer(byte slaveAddress)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genClearErrorBuffer(ref unmanagedRequestTransaction, slaveAddress);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction ReadDataById(byte slaveAddress, byte id)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genReadDataByID(ref unmanagedRequestTransaction, slaveAddress, id);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        /// <summary>
        /// The value is handed to the native generator unchanged; its encoding into the payload
        /// happens on the native side.
        /// </summary>
        public IRS485Transaction WriteDataById(byte slaveAddress, byte id, uint value)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genWriteDataByID(ref unmanagedRequestTransaction, slaveAddress, id, value);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction GetDataById(byte slaveAddress, byte id)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genGetDataByID(ref unmanagedRequestTransaction, slaveAddress, id);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        /// <summary>
        /// Only the first dataLength bytes of data are copied, so data must hold at least that
        /// many.
        /// </summary>
        public IRS485Transaction DownloadDataById(byte slaveAddress, byte id, byte[] data, int dataLength)
        {
            CheckPrerequisites();
            // Limit is ushort.MaxValue because the length is passed as ushort; 65535 passes, 70000
            // stops the stack and throws.
            ThrowExceptionIfDataLengthIncorrect(dataLength, ushort.MaxValue);

            // Temporary copy for the native generator, freed right after the call whether or not
            // it succeeded.
            IntPtr pData = Marshal.AllocHGlobal(dataLength);
            Marshal.Copy(data, 0, pData, dataLength);

            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_genDownloadDataByID(ref unmanagedRequestTransaction, slaveAddress, id, (ushort)dataLength, pData);
            Marshal.FreeHGlobal(pData);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        /// <summary>
        /// Same flow as DownloadDataById, but the target is a memory address instead of an id.
        /// </summary>
        public IRS485Transaction DownloadDataByAddress(byte slaveAddress, uint memoryAddress, byte[] data, int dataLength)
        {
            CheckPrerequisites();
            ThrowExceptionIfDataLengthIncorrect(dataLength, ushort.MaxValue);

            IntPtr pData = Marshal.AllocHGlobal(dataLength);
            Marshal.Copy(data, 0, pData, dataLength);

            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_genDownloadDataByAddress(ref unmanagedRequestTransaction, slaveAddress, memoryAddress, (ushort)dataLength, pData);
            Marshal.FreeHGlobal(pData);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        public IRS485Transaction UploadDataById(byte slaveAddress, byte id)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genUploadDataByID(ref unmanagedRequestTransaction, slaveAddress, id);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }
        #endregion
        
        #region Extended Interface Methods
        
        public IRS485Transaction UploadDataByIdIntern(byte slaveAddress, byte id)
        {
            CheckPrerequisites();

            RS485ServiceCallResponse_t response = UnmanagedImports.RS485Service_genUploadInternByID(ref unmanagedRequestTransaction, slaveAddress, id);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        /// <summary>
        /// No data is sent here; dataLength is the number of bytes requested from memoryAddress.
        /// </summary>
        public IRS485Transaction UploadDataByAddress(byte slaveAddress, uint memoryAddress, int dataLength)
        {
            CheckPrerequisites();
            ThrowExceptionIfDataLengthIncorrect(dataLength, ushort.MaxValue);

            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_genUploadDataByAddress(ref unmanagedRequestTransaction, slaveAddress, memoryAddress, (ushort)dataLength);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }
        
        #endregion

        #region Bootloader Commands

        /// <summary>
        /// No length goes to the native side, only a pointer to a copy of the whole headerRecord
        /// array.
        /// </summary>
        public IRS485Transaction BootloaderConnect(byte slaveAddress, byte[] headerRecord)
        {
            CheckPrerequisites();

            IntPtr pData = Marshal.AllocHGlobal(headerRecord.Length);
            Marshal.Copy(headerRecord, 0, pData, headerRecord.Length);

            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_genBootloaderConnect(ref unmanagedRequestTransaction, slaveAddress, pData);
            // Freed before the error check so the copy is released on both the success and the
            // failure path.
            Marshal.FreeHGlobal(pData);
            ThrowExceptionOnStackError(response);

            return GetManagedResponseFromMasterRequest();
        }

        #endregion

        #region Extended Interface Methods

        /// <summary>
        /// Sends a caller-built transaction instead of having the native library generate one.
        /// </summary>
        public IRS485Transaction MasterRequest(IRS485Transaction requestTransaction)
        {
            CheckPrerequisites();
            // Checked before the copy so Marshal.Copy cannot write past the MaxPayloadSize buffer
            // allocated in Start.
            ThrowExceptionOnPayloadSizeError(requestTransaction.PayloadLength);

            unmanagedRequestTransaction.AuthLevel = (byte)requestTransaction.AuthorizationLevel;
            unmanagedRequestTransaction.inProgress = requestTransaction.InProgress;
            unmanagedRequestTransaction.PayloadLength = requestTransaction.PayloadLength;
            // The managed Payload array must hold at least PayloadLength bytes for this copy to
            // succeed.
            Marshal.Copy(requestTransaction.Payload, 0, unmanagedRequestTransaction.pPayload, (int)requestTransaction.PayloadLength);
            unmanagedRequestTransaction.ReceiverAddress = requestTransaction.ReceiverAddress;
            unmanagedRequestTransaction.ResponseCode = (byte)requestTransaction.ResponseCode;
            unmanagedRequestTransaction.SenderAddress = requestTransaction.SenderAddress;
            unmanagedRequestTransaction.ServiceCode = (byte)requestTransaction.ServiceCode;

            // Every field of the request struct was overwritten above, so nothing from an earlier
            // call carries over into this request.
            return GetManagedResponseFromMasterRequest();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Shared send-and-receive step for every service method; it relies on the caller having
        /// filled unmanagedRequestTransaction first.
        /// </summary>
        private IRS485Transaction GetManagedResponseFromMasterRequest()
        {
            RS485ServiceCallResponse_t response =
                UnmanagedImports.RS485Service_MasterRequest_threadsafe(ref unmanagedRequestTransaction, ref unmanagedResponseTransaction);
            ThrowExceptionOnStackError(response);
            // The length reported by the stack is checked before it is used to size and fill the
            // managed payload copy.
            ThrowExceptionOnPayloadSizeError(unmanagedResponseTransaction.PayloadLength);

            return CreateManagedTransactionFromUnmanagedTransaction(ref unmanagedResponseTransaction);
        }

        /// <summary>
        /// Builds a new managed transaction with its own payload array, so later calls reusing the
        /// unmanaged buffer do not change what was returned.
        /// </summary>
        private IRS485Transaction CreateManagedTransactionFromUnmanagedTransaction(ref RS485Transaction_t unmanagedTransaction)
        {
            RS485Transaction managedTransaction = new RS485Transaction();

            managedTransaction.AuthorizationLevel = (RS485AuthorizationLevel)unmanagedResponseTransaction.AuthLevel;
            managedTransaction.InProgress = unmanagedResponseTransaction.inProgress;
            // An empty response (length 0) gives an empty array and copies nothing.
            managedTransaction.Payload = new byte[(int)unmanagedResponseTransaction.PayloadLength];
            Marshal.Copy(unmanagedResponseTransaction.pPayload, managedTransaction.Payload, 0, (int)unmanagedResponseTransaction.PayloadLength);
            managedTransaction.PayloadLength = unmanagedResponseTransaction.PayloadLength;
            managedTransaction.ReceiverAddress = unmanagedResponseTransaction.ReceiverAddress;
            managedTransaction.ResponseCode = (RS485ResponseCode)unmanagedResponseTransaction.ResponseCode;
            managedTransaction.SenderAddress = unmanagedResponseTransaction.SenderAddress;
            // Managed service codes are offset by one from the native ones, e.g. a native code of
            // 5 becomes managed value 4.
            managedTransaction.ServiceCode = (RS485ServiceCode)(unmanagedResponseTransaction.ServiceCode - 1);

            return managedTransaction;
        }

        /// <summary>
        /// Guard for transaction methods: disposal is checked before the started state.
        /// </summary>
        private void CheckPrerequisites()
        {
            ThrowExceptionIfDisposed();
            ThrowExceptionIfNotStarted();
        }

        private void ThrowExceptionIfDllNotExists()
        {
            // CodeBase is a URI, so LocalPath converts it to a file path before the directory next
            // to the executing assembly is taken.
            Uri codeBaseUrl = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            string file = Path.GetDirectoryName(codeBaseUrl.LocalPath) + Path.DirectorySeparatorChar +
                UnmanagedImports.UnmanagedDllFile;

            if (!File.Exists(file))
            {
                throw new RS485CommunicationFoundationException(
                    "Die native RS485-DLL konnte nicht gefunden werden.");
            }
        }

        /// <summary>
        /// Does not call Stop, since there is no running stack to stop.
        /// </summary>
        private void ThrowExceptionIfNotStarted()
        {
            if (!started)
            {
                throw new RS485CommunicationFoundationException(
                    "Der RS485-Stack wurde noch nicht gestartet.");
            }
        }

        private void ThrowExceptionIfAlreadyStarted()
        {
            if (started)
            {
                // Stops the running stack before throwing, so a second Start leaves the instance
                // stopped and the next Start can succeed.
                Stop();
                throw new RS485CommunicationFoundationException(
                    "Der RS485-Stack wurde bereits gestartet.");
            }
        }

        /// <summary>
        /// Every non-OK result stops the stack first, which sets started to false and makes later
        /// transaction calls throw until Start is called again.
        /// </summary>
        private void ThrowExceptionOnStackError(RS485ServiceCallResponse_t value)
        {
            if (value != RS485ServiceCallResponse_t.RS485_SERVICE_CALL_OK)
            {
                Stop();
                throw new RS485CommunicationFoundationException(
                    "Der RS485-Stack lieferte folgenden Fehler-Code: " +
                    Enum.GetName(typeof(RS485ServiceCallResponse_t), value) + ".");
            }
        }

        private void ThrowExceptionIfDataLengthIncorrect(int dataLength, int maxLength)
        {
            // Only an upper bound is checked here; the caller supplies the limit.
            if (dataLength > maxLength)
            {
                Stop();
                throw new RS485CommunicationFoundationException("Die Datenlänge darf bei diesem Dienst maximal " +
                                                                maxLength + " betragen.");
            }
        }

        private void ThrowExceptionOnPayloadSizeError(int payloadSize)
        {
            // Shared by the outgoing and incoming paths, so both directions are bound by the same
            // MaxPayloadSize.
            if (payloadSize > UnmanagedImports.MaxPayloadSize)
            {
                Stop();
                throw new RS485CommunicationFoundationException("Die maximal erlaubte Grösse des Payloads beträgt " +
                                                                UnmanagedImports.MaxPayloadSize.ToString().Trim() + ".");
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Lets a forgotten Dispose still stop the native service and free the unmanaged buffers.
        /// </summary>
        ~ManagedServices()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated Dispose calls, and the finalizer after a Dispose, do
        /// nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Nothing managed is released here; the unmanaged cleanup below runs on both the
            // Dispose and the finalizer path.
            if (disposing)
            {
            }

            // Runs before disposed is set, so the native session and buffers are released even
            // when called from the finalizer.
            Stop();
            disposed = true;
        }

        /// <summary>
        /// Stop does not use this check, which lets Dispose call it; the public methods that do use
        /// it throw once the instance is disposed.
        /// </summary>
        private void ThrowExceptionIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
        #endregion
    }
    #endregion
}
