namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Kind of value a yield entry records.
    /// </summary>
    public enum YieldType
    {
        Produced,
        Consumed,
        Derating,
        RelaisState
    }
}
