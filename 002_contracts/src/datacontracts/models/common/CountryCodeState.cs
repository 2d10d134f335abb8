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
        Error
    }
}
