// Stand-in for the TeeChart charting library (TeeChart.Lite.dll), which cannot be had here.
// Only the types and members this project uses; written from its callers.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart
{
    public enum PanelMarginUnits { Percent, Pixels }

    public enum LegendAlignments { Left, Right, Top, Bottom }

    public enum LegendStyles { Auto, Series, Values, LastValues }

    public class Shadow
    {
        /// <summary>
        /// Nothing in this stub reads Visible, so no shadow appears; TeeChart draws the shadow when
        /// it is true.
        /// </summary>
        public bool Visible { get; set; }
    }

    public class ChartPen
    {
        public ChartPen(Color color) { Color = color; }
        public Color Color { get; set; }
        public int Width { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public DashStyle Style { get; set; } = DashStyle.Solid;

        internal Pen Create(Color fallback)
        {
            return new Pen(Color.IsEmpty ? fallback : Color, Width) { DashStyle = Style };
        }
    }

    public class ChartBrush
    {
        public Color Color { get; set; }
    }

    public class ChartFont
    {
        public Color Color { get; set; } = Color.Black;
        public string Name { get; set; } = "Arial";
        public float Size { get; set; } = 8;
        public GraphicsUnit Unit { get; set; } = GraphicsUnit.Point;
        public Shadow Shadow { get; } = new Shadow();

        /// <summary>The size is taken in points whatever Unit says, as World units have no scale here.</summary>
        internal Font Create() { return new Font(Name, Size); }
    }

    /// <summary>Header, footers, axis and legend titles.</summary>
    public class ChartTitle
    {
        public string Text { get; set; } = "";
        public Color Color { get; set; }
        public ChartFont Font { get; } = new ChartFont();
        public Shadow Shadow { get; } = new Shadow();
        public ChartPen Pen { get; } = new ChartPen(Color.Black);
    }

    public class Aspect
    {
        public bool ClipPoints { get; set; } = true;
        /// <summary>
        /// TChart in this stub never reads View3D, ElevationFloat or RotationFloat and always
        /// paints flat, unlike TeeChart, which draws a 3D view when View3D is true.
        /// </summary>
        public bool View3D { get; set; }
        public double ElevationFloat { get; set; }
        public double RotationFloat { get; set; }
    }

    public class Wall
    {
        public bool AutoHide { get; set; }
        public Shadow Shadow { get; } = new Shadow();
    }

    public class Walls
    {
        public bool Visible { get; set; } = true;
        public Wall Back { get; } = new Wall();
        public Wall Bottom { get; } = new Wall();
        public Wall Left { get; } = new Wall();
        public Wall Right { get; } = new Wall();
    }

    public class Bevel
    {
        public Drawing.BevelStyles Inner { get; set; }
        public Drawing.BevelStyles Outer { get; set; }
    }

    public class ChartPanel
    {
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.White };
        /// <summary>The panel colour is its brush colour.</summary>
        public Color Color { get { return Brush.Color; } set { Brush.Color = value; } }
        public Bevel Bevel { get; } = new Bevel();
        public Shadow Shadow { get; } = new Shadow();
        public double MarginBottom { get; set; } = 3;
        public double MarginTop { get; set; } = 3;
        public double MarginLeft { get; set; } = 3;
        public double MarginRight { get; set; } = 3;
        public PanelMarginUnits MarginUnits { get; set; } = PanelMarginUnits.Percent;
    }

    public class Legend
    {
        public Shadow Shadow { get; } = new Shadow();
        public ChartFont Font { get; } = new ChartFont();
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.White };
        public ChartPen Pen { get; } = new ChartPen(Color.Black);
        public ChartTitle Title { get; } = new ChartTitle();
        /// <summary>
        /// This stub never reads CheckBoxes, so the legend shows no check boxes, unlike TeeChart,
        /// which puts one beside each series when CheckBoxes is true.
        /// </summary>
        public bool CheckBoxes { get; set; }
        public LegendAlignments Alignment { get; set; } = LegendAlignments.Right;
        public int VertMargin { get; set; }
        public LegendStyles LegendStyle { get; set; } = LegendStyles.Auto;
    }

    public class AxisLabels
    {
        public Color Color { get; set; } = Color.Black;
        public string DateTimeFormat { get; set; } = "";
        public string ValueFormat { get; set; } = "#,##0.###";
        public bool MultiLine { get; set; }
        public bool Alternate { get; set; }
        public ChartFont Font { get; } = new ChartFont();
        public Shadow Shadow { get; } = new Shadow();
    }

    public class AxisGrid : ChartPen
    {
        public AxisGrid() : base(Color.Gray) { }
        public double ZPosition { get; set; }
    }
}

namespace Steema.TeeChart.Drawing
{
    public enum BevelStyles { None, Lowered, Raised }
}

namespace Steema.TeeChart.Tools
{
    /// <summary>Only here so that the namespace exists for the project's using directive.</summary>
    internal class ToolsNamespace { }
}
