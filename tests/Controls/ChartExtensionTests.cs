/*
 * Checks the TeeChart extension methods on a live chart. Each test builds series with the Data
 * helper, draws them through one of the extensions, and reads the chart's series and axes back.
 * The cases covered are the series order and type for curves, bar stacking in the histogram,
 * right-axis placement, scroll clamping after a zoom setup, clearing, and the bottom-axis date
 * format picked from the data's span and point count.
 */
using System;
using System.Drawing;
using System.Linq;
using Jalvalio.TeeChartExtension;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

public class ChartExtensionTests
{
    /// <summary>
    /// Exposes the protected OnScroll so a test can fire the scroll handling that the zoom setup
    /// installs, without mouse input.
    /// </summary>
    class ScrollableChart : TChart
    {
        public void RaiseScroll() { OnScroll(EventArgs.Empty); }
    }

    /// <summary>
    /// Timestamps come from step and values count up from 0; for example, count 3 with a 15-minute
    /// step gives values 0, 1, 2 at 00:00, 00:15 and 00:30.
    /// </summary>
    static SeriesData Data(string name, DateTime start, int count, Func<int, DateTime> step)
    {
        return new SeriesData { Name = name, Color = Color.Red, Points = Enumerable.Range(0, count).Select(i => new SeriesDataPoint { Timestamp = step(i), Value = i }).ToList() };
    }

    /// <summary>
    /// A fixed reference date keeps timestamps, and so the chosen label formats, the same on every
    /// run.
    /// </summary>
    static readonly DateTime Start = new DateTime(2020, 1, 1);

    [Fact]
    public void CurvesGiveAreasForTotalsLinesForDevicesAndPercentOnTheRightAxis()
    {
        var chart = new ScrollableChart();
        chart.Jalvalio_ChartSetupWithZoom(Color.White, Color.Black, SystemFonts.DefaultFont);
        // Device series are the third argument and totals the fourth; 96 quarter-hour points cover
        // exactly one day.
        chart.Jalvalio_DrawCurves(500, "W", new[] { Data("inverter", Start, 96, i => Start.AddMinutes(15 * i)) }, new[] { Data("plant", Start, 96, i => Start.AddMinutes(15 * i)) });
        chart.Jalvalio_Draw_RightAxis(new[] { Data("derating", Start, 96, i => Start.AddMinutes(15 * i)) });

        // Totals are drawn first as areas, then devices as fast lines, then the right-axis series
        // in call order.
        Assert.Equal(new[] { "plant", "inverter", "derating" }, chart.Series.Select(s => s.Title));
        Assert.IsType<Area>(chart.Series[0]);
        Assert.IsType<FastLine>(chart.Series[1]);
        Assert.Equal(VerticalAxis.Right, chart.Series[2].VertAxis);
        Assert.Equal("W", chart.Axes.Left.Title.Text);
        Assert.Equal(500, chart.Axes.Left.Maximum);
        Assert.Equal(103, chart.Axes.Right.Maximum);

        // A scroll below zero is clamped back to the drawn range.
        chart.Axes.Left.SetMinMax(-50, 450);
        // The clamp restores the whole drawn 0..500 range instead of shifting the window by 50.
        chart.RaiseScroll();
        Assert.Equal(0, chart.Axes.Left.Minimum);
        Assert.Equal(500, chart.Axes.Left.Maximum);

        // Clearing also hands the left axis back to automatic scaling, so the next draw is not
        // limited by the old maximum.
        chart.Jalvalio_Clear();
        Assert.Empty(chart.Series);
        Assert.True(chart.Axes.Left.Automatic);
    }

    [Fact]
    public void HistogramStacksDevicesOnlyWhenTotalsExist()
    {
        var chart = new TChart();
        var devices = new[] { Data("a", Start, 12, i => Start.AddMonths(i)), Data("b", Start, 12, i => Start.AddMonths(i)) };
        // With an empty totals list, the two device bars stand side by side.
        chart.Jalvalio_Histogram(200, "kWh", devices, new SeriesData[0]);
        Assert.All(chart.Series.Cast<Bar>(), b => Assert.Equal(MultiBars.Side, b.MultiBar));

        // Drawing again replaces the earlier bars. With a total present, it goes into stack group
        // 0 and the devices stack together in group 1.
        chart.Jalvalio_Histogram(200, "kWh", devices, new[] { Data("plant", Start, 12, i => Start.AddMonths(i)) });
        var bars = chart.Series.Cast<Bar>().ToList();
        Assert.Equal(new[] { "plant", "a", "b" }, bars.Select(b => b.Title));
        Assert.Equal(new[] { 0, 1, 1 }, bars.Select(b => b.StackGroup));
        Assert.All(bars, b => Assert.Equal(MultiBars.Stacked, b.MultiBar));
        Assert.Equal(200, chart.Axes.Left.Maximum);
    }

    [Fact]
    public void CurvesAndHistogramDrawTheOtherListWhenOneIsNull()
    {
        var chart = new TChart();
        var devices = new[] { Data("a", Start, 12, i => Start.AddMonths(i)) };
        // A null totals list still draws the devices.
        chart.Jalvalio_DrawCurves(10, "W", devices, null);
        Assert.Equal(new[] { "a" }, chart.Series.Select(s => s.Title));
        // A null device list still draws the totals list.
        chart.Jalvalio_Histogram(10, "kWh", null, devices);
        Assert.Equal(new[] { "a" }, chart.Series.Select(s => s.Title));
    }

    /// <summary>
    /// Each row gives the point count, the step unit (0 = 15 minutes, 1 = 6 hours, 2 = months, 3 =
    /// years) and the expected .NET format. For example, 96 quarter-hours span one day, so labels
    /// show the time over the date.
    /// </summary>
    [Theory]
    [InlineData(96, 0, "HH:mm\r\ndd.MM.yyy")]
    [InlineData(30, 1, "dd.MM.\r\nyyy")]
    [InlineData(12, 2, "MM.\r\nyyy")]
    [InlineData(6, 3, "yyy")]
    public void BottomLabelsFollowSpanAndDensity(int count, int unit, string format)
    {
        // Maps the unit onto a step function; 30 six-hour steps cover 7.5 days.
        Func<int, DateTime> step = i => unit == 0 ? Start.AddMinutes(15 * i) : unit == 1 ? Start.AddHours(6 * i) : unit == 2 ? Start.AddMonths(i) : Start.AddYears(i);
        var chart = new TChart();
        chart.Jalvalio_Histogram(10, "", new[] { Data("a", Start, count, step) }, new[] { Data("t", Start, count, step) });
        Assert.Equal(format, chart.Axes.Bottom.Labels.DateTimeFormat);
    }
}
