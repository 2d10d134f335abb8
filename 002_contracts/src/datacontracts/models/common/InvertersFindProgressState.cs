namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// Progress events raised during an inverter search.
    /// </summary>
    public enum InvertersFindProgressState
    {
        Running,
        Finished,
        FoundInverter,
        SavingToDatabase
    }
}
