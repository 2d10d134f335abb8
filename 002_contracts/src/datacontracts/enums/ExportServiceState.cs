namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Outcome reported by the export service.
    /// </summary>
    public enum ExportServiceState
    {
        Error,
        Success
    }
}
