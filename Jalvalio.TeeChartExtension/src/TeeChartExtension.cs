/*
 * Static extension methods that set up, fill and capture a TeeChart. Setup styles the panel, axes
 * and legend from a back color, a fore color and a font, and the zoom variant also hooks zoom,
 * undo-zoom and scroll handlers. The drawing methods turn SeriesData lists into area, fast-line or
 * bar series, choose a bottom-axis date format from the spread of timestamps, and record the axis
 * maximum. These maxima and the legend colors sit in static fields shared by every chart, so the
 * scroll handler restores whatever the latest draw or zoom on any chart stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Graphics = System.Drawing.Graphics;

namespace Jalvalio.TeeChartExtension
{
    public static class TeeChartExtension
    {
        #region Event functions

        /// <summary>
        /// Last known vertical-axis maxima, written by the draw methods and the zoom handlers and
        /// read by the scroll handler. It uses them to restore the top of an axis after clamping
        /// its bottom at zero.
        /// </summary>
        private static double yMaximumLeft;
        private static double yMaximumRight;

        /// <summary>
        /// After a zoom, lifts a negative left minimum to zero and stores both maxima of the zoomed
        /// view for later scrolls. The right minimum is not clamped here.
        /// </summary>
        private static void Jalvalio_Zoomed(object sender, EventArgs e)
        {
            var chart = sender as TChart;
            if (chart == null)
            {
                return;
            }

            var leftAxis = chart.Axes.Left;
            var rightAxis = chart.Axes.Right;
            if (leftAxis.Minimum < 0)
            {
                leftAxis.Minimum = 0;
            }

            yMaximumLeft = leftAxis.Maximum;
            yMaximumRight = rightAxis.Maximum;
        }

        /// <summary>
        /// After a zoom is undone, stores the maxima of the restored view and leaves the minimums
        /// alone.
        /// </summary>
        private static void Jalvalio_UndoneZoom(object sender, EventArgs e)
        {
            var chart = sender as TChart;
            if (chart == null)
            {
                return;
            }

            var leftAxis = chart.Axes.Left;
            var rightAxis = chart.Axes.Right;
            yMaximumLeft = leftAxis.Maximum;
            yMaximumRight = rightAxis.Maximum;
        }

        /// <summary>
        /// Keeps each vertical axis from scrolling below zero. A negative minimum is set to zero
        /// and the maximum is reset to the stored value, so the view keeps its last top. Example: a
        /// left axis scrolled to -5..95, with 100 stored, becomes 0..100.
        /// </summary>
        private static void Jalvalio_Scroll(object sender, EventArgs e)
        {
            var chart = sender as TChart;
            if (chart == null)
            {
                return;
            }

            var leftAxis = chart.Axes.Left;
            var rightAxis = chart.Axes.Right;

            if (leftAxis.Minimum < 0)
            {
                leftAxis.Minimum = 0;
                leftAxis.Maximum = yMaximumLeft;
            }

            if (rightAxis.Minimum < 0)
            {
                rightAxis.Minimum = 0;
                rightAxis.Maximum = yMaximumRight;
            }
        }

        #endregion Event functions

        #region Helper functions

        /// <summary>
        /// Removes all series and returns the bottom and left axes to automatic scaling; the right
        /// axis keeps its fixed range.
        /// </summary>
        private static void Jalvalio_Cleanup(this TChart chart)
        {
            chart.Series.Clear();
            chart.Axes.Bottom.Automatic = true;
            chart.Axes.Left.Automatic = true;
        }

        /// <summary>
        /// Reads the device timestamps only when the total list is null, otherwise only the total
        /// timestamps. A span of five years or more shows years only. No more points than days
        /// shows month and year, and a span of five days or more shows day, month and year.
        /// Anything else, including no points, shows time and date. Example: 30 points over 365
        /// days give month and year, while 500 points over 10 days give day, month and year.
        /// </summary>
        private static string Jalvalio_GetXAxis_FormatString(IEnumerable<SeriesData> deviceYield, IEnumerable<SeriesData> totalYield)
        {
            DateTime? max = null;
            DateTime? min = null;
            var count = 0;

            if (totalYield == null)
            {
                // Throws if deviceYields is null while totalYields is null as well. Every caller
                // returns before this when both of its lists are null.
                var timestamps = deviceYield.SelectMany(i => i.Points).Select(i => i.Timestamp).ToList();

                if (timestamps.Any())
                {
                    min = timestamps.Min();
                    max = timestamps.Max();
                    count = timestamps.Count();
                }
            }
            else
            {
                if (totalYield.Any())
                {
                    var timestamps = totalYield.SelectMany(i => i.Points.Select(k => k.Timestamp)).ToList();

                    if (timestamps.Any())
                    {
                        min = timestamps.Min();
                        max = timestamps.Max();
                        count = timestamps.Count();
                    }
                }
                else
                {
                    // An empty but non-null total list gives time and date, even when device
                    // points exist.
                    return "HH:mm\r\ndd.MM.yyy";
                }
            }

            if (min.HasValue && max.HasValue)
            {
                var totalTimespan = max - min;
                if (totalTimespan.Value.TotalDays >= 365*5)
                {
                    return "yyy";
                }

                if (count <= totalTimespan.Value.TotalDays)
                {
                    return "MM.\r\nyyy";
                }

                if (totalTimespan.Value.TotalDays >= 5)
                {
                    return "dd.MM.\r\nyyy";
                }
            }
            return "HH:mm\r\ndd.MM.yyy";
        }

        #endregion Helper functions

        #region Bitmap functions

        /// <summary>
        /// Copies the chart's on-screen pixels into a 32-bit ARGB bitmap, so the chart must be
        /// shown and uncovered, because anything over it is captured too. A chart with no parent
        /// yields a blank bitmap of its size. The caller owns the returned bitmap.
        /// </summary>
        public static Bitmap Jalvalio_GenerateBitmap(this TChart chart)
        {
            var bitmap = new Bitmap(chart.Width, chart.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            var g = Graphics.FromImage(bitmap);
            if (chart.Parent != null)
            {
                // The location is relative to the parent, so it is converted to screen coordinates
                // for CopyFromScreen.
                var r = chart.Parent.PointToScreen(chart.Location);
                // Repaints first so the screen shows the chart's current state before the copy.
                chart.Refresh();
                g.CopyFromScreen(r, System.Drawing.Point.Empty, chart.Size);
            }
            return bitmap;
        }

        #endregion Bitmap functions

        #region Chart Functions

        /// <summary>
        /// Legend colors from the latest setup call, shared by all charts.
        /// </summary>
        private static Color usedLegendBackcolor;
        private static Color usedLegendForecolor;

        /// <summary>
        /// Runs the full setup, then attaches the handlers that keep the vertical axes from zooming
        /// or scrolling below zero.
        /// </summary>
        public static void Jalvalio_ChartSetupWithZoom(this TChart chart, Color backcolor, Color forecolor, Font font)
        {
            Jalvalio_ChartSetup(chart, backcolor, forecolor, font);

            chart.Zoomed -= Jalvalio_Zoomed; //Remove event if already subscribed to prevent multiple event handling
            chart.Zoomed += Jalvalio_Zoomed;

            chart.Scroll -= Jalvalio_Scroll; //Remove event if already subscribed to prevent multiple event handling
            chart.Scroll += Jalvalio_Scroll;

            chart.UndoneZoom -= Jalvalio_UndoneZoom; //Remove event if already subscribed to prevent multiple event handling
            chart.UndoneZoom += Jalvalio_UndoneZoom;
        }

        /// <summary>
        /// Clears all series, returns the bottom and left axes to automatic scaling, and styles the
        /// chart as flat 2D without walls, bevels or margins. The fore color goes on axis lines,
        /// ticks, grids, labels and titles, and only the family name of the font is used. The
        /// right-axis grid is transparent, so only the left grid shows.
        /// </summary>
        public static void Jalvalio_ChartSetup(this TChart chart, Color backcolor, Color forecolor, Font font)
        {
            usedLegendBackcolor = backcolor;
            usedLegendForecolor = forecolor;
            Jalvalio_Clear(chart);
            chart.Name = "";
            chart.Header.Text = "";
            chart.Walls.Visible = false;
            chart.Aspect.ClipPoints = true;
            chart.Aspect.View3D = false;
            chart.BackColor = backcolor;
            chart.Panel.Color = backcolor;


            //X (Bottom) Axis
            chart.Axes.Bottom.Ticks.Color = forecolor;
            chart.Axes.Bottom.Labels.Color = forecolor;
            chart.Axes.Bottom.AxisPen.Color = forecolor;
            chart.Axes.Bottom.Grid.Color = forecolor;
            chart.Axes.Bottom.Labels.Color = forecolor;

            chart.Axes.Bottom.Labels.Font.Color = forecolor;
            chart.Axes.Bottom.Labels.Font.Name = font.Name;

            chart.Axes.Bottom.Labels.MultiLine = true;
            chart.Axes.Bottom.Labels.Alternate = false;

            //Left Axis
            chart.Axes.Left.Ticks.Color = forecolor;
            chart.Axes.Left.Labels.Color = forecolor;
            chart.Axes.Left.AxisPen.Color = forecolor;
            chart.Axes.Left.Grid.Color = forecolor;

            chart.Axes.Left.Labels.Font.Name = font.Name;
            chart.Axes.Left.Labels.Font.Color = forecolor;
            chart.Axes.Left.Labels.Color = forecolor;
            // At most two decimals, e.g. 12.5 and 3.
            chart.Axes.Left.Labels.ValueFormat = "0.##";

            chart.Axes.Left.Title.Color = forecolor;
            chart.Axes.Left.Title.Font.Color = forecolor;
            chart.Axes.Left.Title.Font.Name = font.Name;

            //Right Axis
            chart.Axes.Right.Ticks.Color = forecolor;
            chart.Axes.Right.Labels.Color = forecolor;
            chart.Axes.Right.AxisPen.Color = forecolor;
            chart.Axes.Right.Grid.Color = Color.Transparent;

            chart.Axes.Right.Labels.Font.Name = font.Name;
            chart.Axes.Right.Labels.Font.Color = forecolor;
            chart.Axes.Right.Labels.Color = forecolor;
            chart.Axes.Right.Labels.ValueFormat = "0.##";

            chart.Axes.Right.Title.Color = forecolor;
            chart.Axes.Right.Title.Font.Color = forecolor;
            chart.Axes.Right.Title.Font.Name = font.Name;

            chart.Panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            chart.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;

            chart.Panel.MarginBottom = 0;
            chart.Panel.MarginTop = 0;
            chart.Panel.MarginLeft = 0;
            chart.Panel.MarginRight = 0;
            chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
            chart.Legend.Shadow.Visible = false;
            chart.Legend.CheckBoxes = false;
            chart.Legend.Alignment = LegendAlignments.Bottom;
            chart.Legend.VertMargin = 20;

            chart.Legend.Font.Name = font.Name;
            chart.Axes.Left.Labels.Font.Name = font.Name;

            // Alpha is forced to 255, so a translucent back or fore color still gives an opaque
            // legend box and border.
            chart.Legend.Brush.Color = Color.FromArgb(255, usedLegendBackcolor.R, usedLegendBackcolor.G, usedLegendBackcolor.B);
            chart.Legend.LegendStyle = LegendStyles.Series;
            chart.Legend.Font.Color = usedLegendForecolor;
            chart.Legend.Pen.Color = Color.FromArgb(255, usedLegendForecolor.R, usedLegendForecolor.G, usedLegendForecolor.B);
            chart.Legend.Pen.Width = 1;
        }

        public static void Jalvalio_Clear(this TChart chart)
        {
            chart.Series.Clear();
            Jalvalio_Cleanup(chart);
        }

        /// <summary>
        /// Adds series without clearing, so callers must clear first. A null list draws nothing of
        /// its kind. Totals are added before devices, so device lines draw over the filled areas.
        /// </summary>
        public static void Jalvalio_DrawCurves(this TChart chart, double yMax, string yLabel, IEnumerable<SeriesData> deviceYields, IEnumerable<SeriesData> totalYields)
        {
            // Layout stays suspended for the whole update, and each return path resumes it.
            chart.SuspendLayout();
            if (deviceYields == null && totalYields == null)
            {
                chart.ResumeLayout();
                return;
            }

            chart.Axes.Left.Title.Text = yLabel;
            chart.Axes.Left.SetMinMax(0, yMax);
            // The format is chosen before the nulls are replaced, because the helper reads a null
            // total list as a sign to use the device timestamps.
            chart.Axes.Bottom.Labels.DateTimeFormat = Jalvalio_GetXAxis_FormatString(deviceYields, totalYields);
            deviceYields = deviceYields ?? Enumerable.Empty<SeriesData>();
            totalYields = totalYields ?? Enumerable.Empty<SeriesData>();

            foreach (var seriesData in totalYields)
            {
                Area areaSeries = new Area();
                areaSeries.Jalvalio_Style(seriesData.Color, seriesData.Name);
                // Each point becomes an x timestamp and a y value; Points must not be null, or
                // ToList throws.
                seriesData.Points.ToList().ForEach(i => areaSeries.Add(i.Timestamp, i.Value));
                chart.Series.Add(areaSeries);
            }

            foreach (var seriesData in deviceYields)
            {
                FastLine fastLineSeries = new FastLine();
                fastLineSeries.Jalvalio_Style(seriesData.Color, seriesData.Name);
                seriesData.Points.ToList().ForEach(i => fastLineSeries.Add(i.Timestamp, i.Value));
                chart.Series.Add(fastLineSeries);
            }

            // Hides the chart when both lists are empty.
            chart.Visible = totalYields.Any() || deviceYields.Any();
            // Stored so the scroll handler can restore this top after clamping.
            yMaximumLeft = chart.Axes.Left.Maximum;
            chart.ResumeLayout();
        }

        /// <summary>
        /// Adds percentage lines on a right axis fixed to 0..103. It also replaces the bottom-axis
        /// date format with one chosen from these series alone. A null list leaves the chart
        /// unchanged.
        /// </summary>
        public static void Jalvalio_Draw_RightAxis(this TChart chart, IEnumerable<SeriesData> seriesDataList)
        {
            chart.SuspendLayout();
            if (seriesDataList == null)
            {
                chart.ResumeLayout();
                return;
            }

            chart.Axes.Right.Title.Text = "%";
            chart.Axes.Right.SetMinMax(0, 103);
            chart.Axes.Bottom.Labels.DateTimeFormat = Jalvalio_GetXAxis_FormatString(seriesDataList, null);

            foreach (var seriesData in seriesDataList)
            {
                FastLine fastLineSeries = new FastLine();
                fastLineSeries.Jalvalio_Style_RightAxis(seriesData.Color, seriesData.Name);
                seriesData.Points.ToList().ForEach(i => fastLineSeries.Add(i.Timestamp, i.Value));
                chart.Series.Add(fastLineSeries);
            }
            yMaximumRight = chart.Axes.Right.Maximum;
            chart.ResumeLayout();
        }

        /// <summary>
        /// Draws bars and, unlike DrawCurves, clears the series itself first. Each total series
        /// gets its own stack group counted from zero, and all device series share the next number.
        /// Example: two totals use groups 0 and 1, and every device uses group 2.
        /// </summary>
        public static void Jalvalio_Histogram(this TChart chart, double yMax, string yLabel, IEnumerable<SeriesData> deviceYields, IEnumerable<SeriesData> totalYields)
        {
            var groupId = 0;

            chart.SuspendLayout();
            chart.Jalvalio_Cleanup();

            if (deviceYields == null && totalYields == null)
            {
                chart.ResumeLayout();
                return;
            }

            chart.Axes.Left.Title.Text = yLabel;
            chart.Axes.Left.SetMinMax(0, yMax);
            chart.Axes.Bottom.Labels.DateTimeFormat = Jalvalio_GetXAxis_FormatString(deviceYields, totalYields);
            deviceYields = deviceYields ?? Enumerable.Empty<SeriesData>();
            totalYields = totalYields ?? Enumerable.Empty<SeriesData>();

            foreach (var seriesData in totalYields)
            {
                Bar barSeries = new Bar();
                barSeries.Jalvalio_Style(seriesData.Color, seriesData.Name, groupId, true);
                seriesData.Points.ToList().ForEach(i => barSeries.Add(i.Timestamp, i.Value));
                groupId++;
                chart.Series.Add(barSeries);
            }

            foreach (var seriesData in deviceYields)
            {
                Bar barSeries = new Bar();
                // This depends only on whether totals exist: device bars stack with each other
                // when there are totals and stand side by side otherwise.
                var stacked = totalYields.Any();
                barSeries.Jalvalio_Style(seriesData.Color, seriesData.Name, groupId, stacked);
                seriesData.Points.ToList().ForEach(i => barSeries.Add(i.Timestamp, i.Value));
                chart.Series.Add(barSeries);
            }

            chart.Visible = totalYields.Any() || deviceYields.Any();
            // Stored for the scroll handler, as in DrawCurves.
            yMaximumLeft = chart.Axes.Left.Maximum;
            chart.ResumeLayout();
        }

        #endregion Chart Functions
    }
}
