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
        OverallHistogram,
        // Names the view uses, by the combo order above (MainForm.cs, MainForm.YieldDataProjectsComPorts.cs); same values as the members above.
        Daily = DayCurve,
        Monthly = MonthHistogram,
        Yearly = YearHistogram,
        Total = OverallHistogram,
        Power = DayCurve,
        Day = MonthHistogram,
        Month = YearHistogram,
        Year = OverallHistogram
    }
}
