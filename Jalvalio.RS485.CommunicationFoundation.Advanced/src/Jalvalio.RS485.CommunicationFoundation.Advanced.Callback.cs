namespace Jalvalio.RS485.CommunicationFoundation.Advanced {
    
    
    public sealed partial class RS485AdvancedServices {
        
        /// <summary>
        /// Called by the stack at each stage of the update. Asks PerformBootloadingContinuation on the
        /// scheduler captured in the constructor and answers 1 to go on, 0 to stop.
        /// </summary>
        private byte PerformBootloadingUnmanagedCallbackHandler(Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderState_t state, Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485ResponseCode_t ResponseCode, float progress) {
            System.Func<RS485BootloaderState, RS485ResponseCode, float, bool> continuation = this.PerformBootloadingContinuation;
            System.Threading.Tasks.Task<bool> task = new System.Threading.Tasks.Task<bool>(InvokeContinuationHandler, System.Tuple.Create(continuation, state, ResponseCode, progress));
            // Runs inline when already on the scheduler's thread, else waits for that thread.
            task.RunSynchronously(this.taskScheduler);
            bool goOn = task.Result;
            bool finished = ((state == Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderState_t.RS485_BOOTLOADER_FINISHED) 
                        || (state == Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderState_t.RS485_BOOTLOADER_CORRUPT));
            if ((finished || (goOn == false))) {
                this.HandleEndingOfPerformBootloading((state == Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged.RS485_BootloaderState_t.RS485_BOOTLOADER_FINISHED) || (goOn == false));
                return 0;
            }
            return 1;
        }
    }
}
