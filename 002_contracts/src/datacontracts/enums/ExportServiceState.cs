namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Outcome reported by the export service.
    /// </summary>
    public enum ExportServiceState
    {
        Error,
        Success,
        // Names the business logic (001) and the view (011) use; same values as the members above.
        Failed = Error,
        EXPORTSERVICESTATE_OK = Success
    }
}
