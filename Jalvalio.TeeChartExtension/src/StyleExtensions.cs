/*
 * Extension methods that give TeeChart area, bar and fast-line series one shared look. Each sets
 * the legend title and color from the caller and a two-pixel pen, then sets options specific to
 * the series type. The drawing methods call these on each new series before adding its points.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Steema.TeeChart.Styles;

namespace Jalvalio.TeeChartExtension
{
    public static class StyleExtensions
    {
        public static void Jalvalio_Style(this Steema.TeeChart.Styles.Area areaSeries, Color color, string name)
        {
            areaSeries.AreaLines.Visible = false;
            areaSeries.Title = name;
            areaSeries.AreaBrush.Color = color;
            areaSeries.Color = color;
            areaSeries.LinePen.Width = 2;
        }

        /// <summary>
        /// Bars with the same groupId form one stack group; stacked picks between stacking them and
        /// placing them side by side.
        /// </summary>
        public static void Jalvalio_Style(this Steema.TeeChart.Styles.Bar barSeries, Color color, string name, int groupId, bool stacked)
        {
            barSeries.StackGroup = groupId;
            barSeries.Marks.Visible = false;
            barSeries.Title = name;
            barSeries.Color = color;
            barSeries.Pen.Width = 2;
            barSeries.MultiBar = (stacked ? Steema.TeeChart.Styles.MultiBars.Stacked : Steema.TeeChart.Styles.MultiBars.Side);
        }

        public static void Jalvalio_Style(this FastLine fastLineSeries, Color color, string name)
        {
            fastLineSeries.Title = name;
            fastLineSeries.Color = color;
            fastLineSeries.LinePen.Width = 2;
            fastLineSeries.IgnoreNulls = true;
        }

        /// <summary>
        /// Same look as the left-axis line, but bound to the right axis with a dotted pen and
        /// optional stair steps, so these lines read differently from solid left-axis lines.
        /// </summary>
        public static void Jalvalio_Style_RightAxis(this FastLine fastLineSeries, Color color, string name, bool stairs = false)
        {
            fastLineSeries.VertAxis = VerticalAxis.Right;
            fastLineSeries.Title = name;
            fastLineSeries.Color = color;
            fastLineSeries.LinePen.Width = 2;
            fastLineSeries.LinePen.Style = DashStyle.Dot;
            fastLineSeries.Stairs = stairs;
            fastLineSeries.IgnoreNulls = true;
        }
    }
}
