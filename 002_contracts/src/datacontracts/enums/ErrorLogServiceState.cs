namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Result reported by the error log service.
    /// </summary>
    public enum ErrorLogServiceState
    {
        Ok,
        CommunicationError,
        DeletingNotSupported
    }
}
