namespace contracts.datacontracts.models.common
{
    /// <summary>
    /// Progress reported while processing country codes.
    /// </summary>
    public enum CountryCodeState
    {
        Processing,
        WritingToDatabase,
        Finished,
        Aborting,
        Error,
        // Names the business logic and the view use; same values as the members above.
        Querying = Processing,
        Aborted = Aborting,
        Receiving_Failed = Error,
        Ok = Processing,
        NoResponse = Error,
        SaveToDatabase = WritingToDatabase,
        Abort = Aborting
    }
}
