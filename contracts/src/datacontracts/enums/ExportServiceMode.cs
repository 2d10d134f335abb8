namespace contracts.datacontracts.enums
{
    /// <summary>
    /// Granularity of data selected for export.
    /// </summary>
    public enum ExportServiceMode
    {
        DayCurves,
        DayValues,
        MonthValues,
        YearValues,
        // Names the view uses; same values as the members above.
        DailyYield = DayCurves,
        DailyValues = DayValues,
        MonthlyValues = MonthValues,
        YearlyValues = YearValues
    }
}
