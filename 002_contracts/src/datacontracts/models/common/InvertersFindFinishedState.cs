namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// Final outcome of an inverter search.
    /// </summary>
    public enum InvertersFindFinishedState
    {
        Successful,
        Error
    }
}
