namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Time scale used to present yield data.
    /// </summary>
    public enum YieldNotation
    {
        DayCurve,
        MonthHistogram,
        YearHistogram,
        OverallHistogram
    }
}
