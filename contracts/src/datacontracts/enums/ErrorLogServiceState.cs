namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Result reported by the error log service.
    /// </summary>
    public enum ErrorLogServiceState
    {
        Ok,
        CommunicationError,
        DeletingNotSupported,
        // Names the business logic and the view use; same values as the members above.
        Finished = Ok,
        Erroneous = CommunicationError,
        CompletedErroneous = DeletingNotSupported,
        Canceled = DeletingNotSupported
    }
}
