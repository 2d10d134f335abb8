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
        RelaisState,
        // Voltage curves the yield receive divides by six; no stored yield has these types.
        AcVoltage = 4,
        DcVoltage = 5
    }
}
