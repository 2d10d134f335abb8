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
        YearValues
    }
}
