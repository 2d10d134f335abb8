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
        SavingToDatabase,
        // Names the business logic and the view use; same values as the members above.
        progress_begin = Running,
        InverterFound = FoundInverter,
        SaveToDatabase = SavingToDatabase
    }
}
