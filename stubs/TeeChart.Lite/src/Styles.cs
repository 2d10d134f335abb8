// Stand-in for the TeeChart charting library (TeeChart.Lite.dll), which cannot be had here.
// Only the series types and members this project uses; TChart paints them.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum VerticalAxis { Left, Right }

    public enum MultiBars { Side, Stacked }

    public class SeriesMarks
    {
        public bool Visible { get; set; } = true;
    }

    /// <summary>A series of (date, value) points, X kept as OLE automation dates.</summary>
    public abstract class Series
    {
        internal readonly List<double> XValues = new List<double>();
        internal readonly List<double> YValues = new List<double>();

        public string Title { get; set; } = "";
        public Color Color { get; set; } = Color.SteelBlue;
        public VerticalAxis VertAxis { get; set; } = VerticalAxis.Left;

        public int Add(DateTime x, double y)
        {
            XValues.Add(x.ToOADate());
            YValues.Add(y);
            return XValues.Count - 1;
        }
    }

    public class FastLine : Series
    {
        public ChartPen LinePen { get; } = new ChartPen(Color.Empty);
        public bool IgnoreNulls { get; set; }
        public bool Stairs { get; set; }
    }

    public class Area : Series
    {
        public ChartPen AreaLines { get; } = new ChartPen(Color.Black);
        public ChartBrush AreaBrush { get; } = new ChartBrush();
        public ChartPen LinePen { get; } = new ChartPen(Color.Empty);
    }

    public class Bar : Series
    {
        public int StackGroup { get; set; }
        public SeriesMarks Marks { get; } = new SeriesMarks();
        public ChartPen Pen { get; } = new ChartPen(Color.Empty);
        public MultiBars MultiBar { get; set; } = MultiBars.Side;
    }
}
