/*
 * Plots date-stamped series on one chart area, as a line or spline curve over minutes or as
 * columns per day, month or year. JalvalioInitChart clears the chart, stores the chart type and
 * the spline and per-peak flags, styles the axes and fills a template series. It then calls
 * JalvalioSetNominalPower, which turns the nominal power into a fixed Y range and grid step for
 * that type. YieldAddData and YieldAddPlantData each build one series from paired date and value
 * sequences, taking their settings from the template and the stored flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace Jalvalio.ControlLibrary
{
	/// <summary>
	/// Yield chart for one chart type at a time. Call JalvalioInitChart before adding data, because
	/// every added series takes its chart type, X value type and border width from the template
	/// that init fills.
	/// </summary>
	public class JalvalioChartYield : Chart
	{
		/// <summary>
		/// Semi-transparent greens (alpha 150 of 255), used only for plant series, so series behind
		/// them show through.
		/// </summary>
		Color PlantColor = Color.FromArgb(150, Color.Green);
		Color PlantBorderColor = Color.FromArgb(150, Color.DarkGreen);

		public enum JalvalioChartType
		{
			DayCurve,
			MonthHistogram,
			YearHistogram,
			OverallHistogram
		};

		/// <summary>
		/// Holds settings only, never points. Init writes its chart type and X value type, and the
		/// add methods copy them into each new series. BorderWidth is set only for DayCurve, so a
		/// later histogram init keeps the width 2 left by an earlier DayCurve init.
		/// </summary>
		Series chartSeriesTemplate = new Series();
		double chartSeriesMaxPowerScale = 0;
		bool useSpline = false;

		bool scalePerkWperkWpeak;

		JalvalioChartType chartType;

		/// <summary>
		/// The Y axis scale is derived from these two constants in JalvalioSetNominalPower.
		/// </summary>
		const double kWh_per_Wp = 1.2;
		const double OverloadFactor = 1.2;


		/// <summary>
		/// Removes every series with its points and blanks the legend title. It indexes Legends[0],
		/// so the chart needs at least one legend.
		/// </summary>
		public void JalvalioClearChart()
		{
			foreach (Series series in Series) {
				series.Points.Clear(); // empties series
			}
			Series.Clear(); // deletes all series
			Legends[0].Title = "";
		}

		//Initialize chart area
		public void JalvalioInitChart(JalvalioChartType ChartType, int NumberOfDataSets, int NominalPower, bool SumEnabled, bool scalePerkWperkWpeak, bool useSpline)
		{
			JalvalioClearChart();

			this.useSpline = useSpline;

			this.scalePerkWperkWpeak = scalePerkWperkWpeak;

			// Must be set before JalvalioSetNominalPower below, because the Y scale is chosen by
			// chartType.
			chartType = ChartType;

			//Primary X-Axis
			ChartAreas[0].AxisY.LabelAutoFitMinFontSize = 8;
			ChartAreas[0].AxisX.LabelAutoFitMinFontSize = 8;
			ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.LabelsAngleStep90 | LabelAutoFitStyles.WordWrap;

			//Sec. X-Axis
			ChartAreas[0].AxisX2.LabelAutoFitMinFontSize = 8;
			ChartAreas[0].AxisX2.LabelAutoFitStyle = LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.LabelsAngleStep90 | LabelAutoFitStyles.WordWrap;
			ChartAreas[0].BorderColor = JalvalioControlCommon.ForeColor;
			Legends[0].Font = JalvalioControlCommon.FontMedium;
			JalvalioSetNominalPower(NominalPower);

			//Set the timescale
			chartSeriesTemplate.XValueType = ChartValueType.DateTime;

			ChartAreas[0].AxisY.LineWidth = 1;

			// Each case sets the X grid unit, the date label format and the template chart type. A
			// value outside the enum leaves the previous axis and template settings in place.
			switch (ChartType)
			{
				case JalvalioChartType.DayCurve:
					ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Minutes;
					ChartAreas[0].AxisX.LabelStyle.Format = "dd.MMM.yyyy" + Environment.NewLine + "HH:mm";
					ChartAreas[0].AxisY.Title = "W";
					ChartAreas[0].AxisY.LineWidth = 0;
					chartSeriesTemplate.ChartType = useSpline ? SeriesChartType.Spline :SeriesChartType.Line;
					chartSeriesTemplate.BorderWidth = 2;
					break;

				case JalvalioChartType.MonthHistogram:
					ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
					ChartAreas[0].AxisX.LabelStyle.Format = "dd.MMM";
					ChartAreas[0].AxisY.Title = "kWh";
					// With SumEnabled the series are stacked, so each column shows the total of all
					// series.
					chartSeriesTemplate.ChartType = SumEnabled ? SeriesChartType.StackedColumn : SeriesChartType.Column;
				break;

				case JalvalioChartType.YearHistogram:
					ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Months;
					ChartAreas[0].AxisX.LabelStyle.Format = "MMM yyyy";
					ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Months;
					ChartAreas[0].AxisY.Title = "kWh";
					chartSeriesTemplate.ChartType = SumEnabled ? SeriesChartType.StackedColumn : SeriesChartType.Column;
				break;

				case JalvalioChartType.OverallHistogram:
					ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Years;
					ChartAreas[0].AxisX.LabelStyle.Format = "yyyy";
					ChartAreas[0].AxisY.Title = "kWh";
					chartSeriesTemplate.ChartType = SumEnabled ? SeriesChartType.StackedColumn : SeriesChartType.Column;
				break;

				default:
				break;
			}

			Invalidate();
		}

		/// <summary>
		/// Fixes the Y range from 0 to a maximum derived from the nominal power and chart type,
		/// with grid lines at a power of ten. Example with 5000: DayCurve gives 5000 × 1.2 = 6000,
		/// MonthHistogram 5000 × 1.2 × 1.2 / 365 × 2 ≈ 39.45, YearHistogram 900, and
		/// OverallHistogram 7200.
		/// </summary>
		private void JalvalioSetNominalPower(double NominalACPOwer)
		{
			chartSeriesMaxPowerScale = NominalACPOwer;

			switch (chartType) {
				case JalvalioChartType.DayCurve :
					chartSeriesMaxPowerScale = NominalACPOwer * OverloadFactor;
					break;
				case JalvalioChartType.MonthHistogram:
					chartSeriesMaxPowerScale = NominalACPOwer * kWh_per_Wp * OverloadFactor / 365 * 2; //calculate kW scale
					break;
				case JalvalioChartType.YearHistogram:
					chartSeriesMaxPowerScale = NominalACPOwer * kWh_per_Wp * OverloadFactor / 12 * 1.5; //calculate kW scale
					break;
				case JalvalioChartType.OverallHistogram:
					chartSeriesMaxPowerScale = NominalACPOwer * kWh_per_Wp * OverloadFactor;
					break;
			}

			//Calc intervall wich is less than 25
			int intervall = 1;
			double scale = 0.01;

			// Multiplies the scale by ten until the maximum spans fewer than 25 steps. For 6000
			// the scale runs 0.1, 1, 10, 100, 1000 and stops because 6000 / 1000 = 6; for 39.45 it
			// stops at 10. A maximum of zero or less stops at once at 0.1.
			do {
				scale *= 10;
				intervall = (int)(chartSeriesMaxPowerScale / scale);
			} while (intervall >= 25);

			ChartAreas[0].AxisY.Interval = scale;

			ChartAreas[0].AxisY.Minimum = 0;
			ChartAreas[0].AxisY.Maximum = chartSeriesMaxPowerScale;
		}

		/// <summary>
		/// Replaces the X label format chosen by init; a later init call sets it back.
		/// </summary>
		public void JalvalioChangeLabelFormat(string LabelFormatString)
		{
			ChartAreas[0].AxisX.LabelStyle.Format = LabelFormatString;
		}

		/// <summary>
		/// Adds one series in the given colour with the template's chart type and width. With
		/// per-peak scaling each Y value is divided by NominalPower as a double, so 3000 with 5000
		/// gives 0.6, and a NominalPower of 0 yields infinity or NaN rather than an exception.
		/// </summary>
		public void YieldAddData(IEnumerable<DateTime> XValues, IEnumerable<double> YValues, string SeriesName, int NominalPower, Color color)
		{
			DateTime[] dateValues = XValues.ToArray();
			double[] doubleValues;

			if (scalePerkWperkWpeak)
				doubleValues = YValues.Select(v => v / NominalPower).ToArray();
			else
				doubleValues = YValues.ToArray();

			//respect possible null value
			if (SeriesName == null)
				SeriesName = "";

			//Generate new series and fill it with data
			Series chartData =
				new Series(SeriesName) {
					["LineTension"] = "0.1",
					ChartType = chartSeriesTemplate.ChartType,
					XValueType = chartSeriesTemplate.XValueType,
					BorderWidth = chartSeriesTemplate.BorderWidth,
				};
			chartData.Points.DataBindXY(dateValues, doubleValues);
			chartData.Color = color;
			Series.Add(chartData);
		}

		/// <summary>
		/// Handles input the same way as YieldAddData, but uses the fixed plant colours and its own
		/// type: an area or spline area on a DayCurve chart, otherwise a plain Column even when
		/// init chose stacked columns.
		/// </summary>
		public void YieldAddPlantData(IEnumerable<DateTime> XValues, IEnumerable<double> YValues, string SeriesName, int NominalPower)
		{
			DateTime[] dateValues = XValues.ToArray();
			Double[] doubleValues;

			if (scalePerkWperkWpeak)
				doubleValues = YValues.Select(v => v / NominalPower).ToArray();
			else
				doubleValues = YValues.ToArray();

			//respect possible null value
			if (SeriesName == null)
				SeriesName = "";

			//Generate new series and fill it with data
			Series chartData =
				new Series(SeriesName) {
					Color = PlantColor,
					BorderColor = PlantBorderColor,
					["LineTension"] = "0.1",
				};
			if (chartType == JalvalioChartType.DayCurve) {
				if (useSpline)
					chartData.ChartType = SeriesChartType.SplineArea;
				else
					chartData.ChartType = SeriesChartType.Area;
			} else {
				chartData.ChartType = SeriesChartType.Column;
			}
			chartData.XValueType = chartSeriesTemplate.XValueType;
			chartData.BorderWidth = chartSeriesTemplate.BorderWidth;
			chartData.Points.DataBindXY(dateValues, doubleValues);
			Series.Add(chartData);
		}

		/// <summary>
		/// Maps the data set count to 120 for up to one, 360 for up to five, 1440 for up to ten,
		/// and 0 above ten.
		/// </summary>
		private int GetDayIntervall(int NumberOfDataSets)
		{
			if (NumberOfDataSets <= 1)
				return 120;
			if (NumberOfDataSets <= 5)
				return 360;
			if (NumberOfDataSets <= 10)
				return 1440;

			return 0;
		}
	}
}
