/*
 * Runs a firmware bootloading on the slave behind a wrapped IRS485Services connection by handing
 * the update bytes to a native stack function. PerformBootloading checks the guards, copies the
 * data into unmanaged memory, wraps a callback delegate as a function pointer and calls the native
 * routine with the slave address. The unmanaged buffer stays in a field until
 * HandleEndingOfPerformBootloading frees it and raises the finished event.
 * InvokeContinuationHandler unpacks a tuple holding the continuation delegate and native values,
 * converts the values to public enums and returns the subscriber's answer.
 */
namespace Jalvalio.RS485.CommunicationFoundation.Advanced {
    
    
    public sealed partial class RS485AdvancedServices : IRS485AdvancedServices, System.IDisposable {
        
        private event System.Action PerformBootloadingFinished;
        
        /// <summary>
        /// Each invocation receives a state, a response code and a float; the bool a subscriber
        /// returns is what InvokeContinuationHandler passes back.
        /// </summary>
        public event System.Func<RS485BootloaderState, RS485ResponseCode, float, bool> PerformBootloadingContinuation;
        
        private bool disposed = false;
        
        private string comPort = "com1";
        
        private bool isConnected = false;
        
        private byte masterAddress = 255;
        
        /// <summary>
        /// FromCurrentSynchronizationContext throws InvalidOperationException when the constructing
        /// thread has no synchronization context, so construction must happen on such a thread.
        /// </summary>
        private System.Threading.Tasks.TaskScheduler taskScheduler = null;
        
        private IRS485Services rs485Services = null;
        
        /// <summary>
        /// Holds the unmanaged copy of the update data from PerformBootloading until
        /// HandleEndingOfPerformBootloading frees it.
        /// </summary>
        private System.IntPtr globalDataCauseOfGardaroBug = System.IntPtr.Zero;
        
        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds its function
        /// pointer; a collected delegate would leave the pointer invalid.
        /// </summary>
        private Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderCallback_t performBootloadingUnmanagedCallback = null;
        
        public RS485AdvancedServices(IRS485Services rs485Services) {
            if ((rs485Services == null)) {
                throw new System.ArgumentNullException("Es muss zwingend eine Instanz des Typs IRS485Services übergeben werden.");
            }
            this.rs485Services = rs485Services;
            this.taskScheduler = System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext();
        }
        
        /// <summary>
        /// Throws ObjectDisposedException after Dispose, and RS485CommunicationFoundationException
        /// when the wrapped services are not connected.
        /// </summary>
        public void PerformBootloading(byte[] updateData, int updateDataLength) {
            this.ThrowExceptionIfDisposed();
            this.ThrowExceptionOnIRS485ServicesDisconnectOrDispose();
            this.globalDataCauseOfGardaroBug = System.Runtime.InteropServices.Marshal.AllocHGlobal(updateDataLength);
            // Copies updateDataLength bytes from the start of updateData, so the length must not
            // exceed updateData.Length or Marshal.Copy throws.
            System.Runtime.InteropServices.Marshal.Copy(updateData, 0, this.globalDataCauseOfGardaroBug, updateDataLength);
            this.performBootloadingUnmanagedCallback = new Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderCallback_t(this.PerformBootloadingUnmanagedCallbackHandler);
            System.IntPtr functionPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(this.performBootloadingUnmanagedCallback);
            byte result = Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.UnmanagedImports.RS485Bootloader_performBootloading(rs485Services.SlaveAddress, this.globalDataCauseOfGardaroBug, ((uint)(updateDataLength)), functionPointer);
            // The native routine signals acceptance with 1; any other value, e.g. 0, throws with
            // that value in the message.
            if ((result != 1)) {
                throw new RS485CommunicationFoundationException(string.Format("Die Funktion PerformBootloading() im RS485-Stack lieferte {0} zurück.", result));
            }
        }
        
        /// <summary>
        /// Releases the buffer allocated by PerformBootloading before notifying subscribers of
        /// PerformBootloadingFinished.
        /// </summary>
        private void HandleEndingOfPerformBootloading(bool successfullyFinishedOrCanceled) {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(this.globalDataCauseOfGardaroBug);
            if ((this.PerformBootloadingFinished != null)) {
                this.PerformBootloadingFinished();
            }
        }
        
        private void ThrowExceptionOnIRS485ServicesDisconnectOrDispose() {
            // IsConnected being false covers both a disconnected and an already disposed services
            // instance.
            if ((this.rs485Services.IsConnected == false)) {
                throw new RS485CommunicationFoundationException("Die übergebene Instanz des Typs IRS485Services ist entweder nicht verbunden oder die Methode Dispose() wurde bereits aufgerufen. Der AdvancedService kann daher nicht ausgeführt werden.");
            }
        }
        
        private void ThrowExceptionOnStackError(Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485ServiceCallResponse_t value) {
            // When value is not a defined member, Enum.GetName returns null and the message ends
            // with only the prefix and a period.
            if ((value != Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485ServiceCallResponse_t.RS485_SERVICE_CALL_OK)) {
                throw new RS485CommunicationFoundationException(("Der RS485-Stack lieferte folgenden Fehler-Code: " 
                                + (System.Enum.GetName(typeof(Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485ServiceCallResponse_t), value) + ".")));
            }
        }
        
        ~RS485AdvancedServices() {
            // Passes false so the finalizer leaves the managed rs485Services reference untouched.
            this.Dispose(false);
        }
        
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        private void Dispose(bool disposing) {
            // Makes Dispose idempotent: a second call returns without changes.
            if (this.disposed) {
                return;
            }
            if (disposing) {
                this.rs485Services = null;
            }
            this.disposed = true;
        }
        
        private void ThrowExceptionIfDisposed() {
            if (this.disposed) {
                throw new System.ObjectDisposedException(this.GetType().Name);
            }
        }
        
        /// <summary>
        /// Returns false when state is not the expected tuple or holds no delegate; the enums are
        /// cast by their underlying numeric value.
        /// </summary>
        private static bool InvokeContinuationHandler(object state) {
            System.Tuple<System.Func<RS485BootloaderState, RS485ResponseCode, float, bool>, Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderState_t, Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485ResponseCode_t, float> arguments = state as System.Tuple<System.Func<RS485BootloaderState, RS485ResponseCode, float, bool>, Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderState_t, Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485ResponseCode_t, float>;
            if ((arguments != null)) {
                if ((arguments.Item1 != null)) {
                    return arguments.Item1(((RS485BootloaderState)(arguments.Item2)), ((RS485ResponseCode)(arguments.Item3)), arguments.Item4);
                }
            }
            return false;
        }
    }
}
