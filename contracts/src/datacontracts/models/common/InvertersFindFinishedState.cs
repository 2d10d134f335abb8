namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// Final outcome of an inverter search.
    /// </summary>
    public enum InvertersFindFinishedState
    {
        Successful,
        Error,
        // Names the view uses; same values as the members above.
        NoResponse = Error
    }
}
