/*
 * Plain data holders for one named, colored series and its timestamped values, which the chart
 * drawing methods turn into chart series.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Jalvalio.TeeChartExtension
{
    public class SeriesData
    {
        public string Name { get; set; }

        public Color Color { get; set; }

        public IEnumerable<SeriesDataPoint> Points { get; set; }
    }

    public class SeriesDataPoint
    {
        public System.DateTime Timestamp { get; set; }

        public double Value { get; set; }
    }
}
