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
        SavingToDatabase
    }
}
