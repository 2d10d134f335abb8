// Stand-in for the TeeChart charting library (TeeChart.Lite.dll), which cannot be had here.
// Only the axis members this project uses.
using System.Drawing;

namespace Steema.TeeChart
{
    public class Axis
    {
        private readonly TChart chart;
        private double minimum, maximum;

        internal Axis(TChart chart, bool horizontal)
        {
            this.chart = chart;
            Horizontal = horizontal;
        }

        internal bool Horizontal { get; }

        /// <summary>True: the range follows the data of the series on this axis.</summary>
        public bool Automatic { get; set; } = true;

        public double Minimum
        {
            get { return Automatic ? chart.AutoRange(this).Min : minimum; }
            set { Fix(); minimum = value; chart.Invalidate(); }
        }

        public double Maximum
        {
            get { return Automatic ? chart.AutoRange(this).Max : maximum; }
            set { Fix(); maximum = value; chart.Invalidate(); }
        }

        public void SetMinMax(double min, double max)
        {
            Automatic = false;
            minimum = min;
            maximum = max;
            chart.Invalidate();
        }

        /// <summary>Setting one end of an automatic axis keeps the other end where the data put it.</summary>
        private void Fix()
        {
            if (!Automatic) return;
            var r = chart.AutoRange(this);
            minimum = r.Min;
            maximum = r.Max;
            Automatic = false;
        }

        public AxisLabels Labels { get; } = new AxisLabels();
        public ChartTitle Title { get; } = new ChartTitle();
        public AxisGrid Grid { get; } = new AxisGrid { Style = System.Drawing.Drawing2D.DashStyle.Dot };
        public ChartPen Ticks { get; } = new ChartPen(Color.Black);
        public ChartPen AxisPen { get; } = new ChartPen(Color.Black);
    }

    public class Axes
    {
        internal Axes(TChart chart)
        {
            Left = new Axis(chart, false);
            Right = new Axis(chart, false);
            Bottom = new Axis(chart, true);
            Top = new Axis(chart, true);
            Depth = new Axis(chart, false);
            DepthTop = new Axis(chart, false);
        }

        public Axis Left { get; }
        public Axis Right { get; }
        public Axis Bottom { get; }
        public Axis Top { get; }
        public Axis Depth { get; }
        public Axis DepthTop { get; }
    }
}
