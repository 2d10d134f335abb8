/*
 * Lists the phases and outcomes of a yield transfer: upload or download setup, processing,
 * date-time synchronization, saving to the database, then finishing, an error or no response.
 */
namespace contracts.datacontracts.enums
{
    public enum YieldServiceState
    {
        InitializingUpload,
        InitializingDownload,
        StartProcessing,
        Processing,
        SynchDateTime,
        SavingToDatabase,
        Error,
        Finished,
        NoResponse,
        // Names the business logic and the view use; same values as the members above.
        DeviceChanged = StartProcessing,
        InProgress = Processing,
        RS485CommunicationErrorWhileProcessing = NoResponse,
        ApplicationErrorWhileProcessing = Error,
        Success = Finished,
        Reading = InitializingDownload,
        Sending = InitializingUpload,
        /// <summary>
        /// Skip_Answer and DeviceChanged both equal StartProcessing, so a handler cannot
        /// distinguish them by value.
        /// </summary>
        Skip_Answer = StartProcessing,
        Communication = Processing,
        PreProcessing = SynchDateTime,
        PostProcessing = SavingToDatabase,
        DatabaseError = Error
    }
}
