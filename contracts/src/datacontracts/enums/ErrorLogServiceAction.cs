namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Operation an error log service status refers to.
    /// </summary>
    public enum ErrorLogServiceAction
    {
        ReadingFromDevice,
        ReadingFromDatabase,
        Deleting,
        SavingToDatabase,
        // Names the business logic and the view use; same values as the members above.
        Read = ReadingFromDevice,
        Delete = Deleting,
        ReadFromDeviceAndSaveToDB = ReadingFromDevice,
        ReadFromDB = SavingToDatabase,
        DeleteCompletely = Deleting,
        // Shares a switch section with DeleteCompletely in the view, so it needs a value of its own; never raised.
        DeleteEntriesInDB = 4
    }
}
