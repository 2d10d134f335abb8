namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Progress and outcome reported by the yield service.
    /// </summary>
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
        NoResponse
    }
}
