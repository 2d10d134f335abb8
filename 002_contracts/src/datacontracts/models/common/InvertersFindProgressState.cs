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
        // Names the business logic (001) and the view (011) use; same values as the members above.
        progress_begin = Running,
        InverterFound = FoundInverter,
        SaveToDatabase = SavingToDatabase
    }
}
