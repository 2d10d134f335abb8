namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// Final outcome of an inverter search.
    /// </summary>
    public enum InvertersFindFinishedState
    {
        Successful,
        Error,
        // Names the view (011) uses; same values as the members above.
        NoResponse = Error
    }
}
