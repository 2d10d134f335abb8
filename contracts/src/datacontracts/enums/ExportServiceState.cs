namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Outcome reported by the export service.
    /// </summary>
    public enum ExportServiceState
    {
        Error,
        Success,
        // Names the business logic and the view use; same values as the members above.
        Failed = Error,
        EXPORTSERVICESTATE_OK = Success
    }
}
