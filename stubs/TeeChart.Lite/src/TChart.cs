// Stand-in for the TeeChart charting library (TeeChart.Lite.dll), which cannot be had here.
// TChart paints its series plainly: fast lines, areas and bars (side by side or stacked) over a
// date axis, with header, axis titles and legend. Left-drag down-right zooms, left-drag up-left
// undoes the zoom, right-drag scrolls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly List<Series> list = new List<Series>();
        private readonly TChart chart;

        internal SeriesCollection(TChart chart) { this.chart = chart; }

        public Series Add(Series s) { list.Add(s); chart.Invalidate(); return s; }
        public void Clear() { list.Clear(); chart.Invalidate(); }
        public int Count { get { return list.Count; } }
        public Series this[int index] { get { return list[index]; } }
        public IEnumerator<Series> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class TChart : Control
    {
        public TChart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
        }

        public Axes Axes { get; }
        public SeriesCollection Series { get; }
        public Aspect Aspect { get; } = new Aspect();
        public ChartTitle Header { get; } = new ChartTitle { Text = "TeeChart" };
        public ChartTitle SubHeader { get; } = new ChartTitle();
        public ChartTitle Footer { get; } = new ChartTitle();
        public ChartTitle SubFooter { get; } = new ChartTitle();
        public Legend Legend { get; } = new Legend();
        public ChartPanel Panel { get; } = new ChartPanel();
        public Walls Walls { get; } = new Walls();

        public event EventHandler Zoomed;
        public event EventHandler UndoneZoom;
        public event EventHandler Scroll;

        protected virtual void OnZoomed(EventArgs e) { Zoomed?.Invoke(this, e); }
        protected virtual void OnUndoneZoom(EventArgs e) { UndoneZoom?.Invoke(this, e); }
        protected virtual void OnScroll(EventArgs e) { Scroll?.Invoke(this, e); }

        internal struct Range { public double Min, Max; }

        private Axis AxisOf(Series s) { return s.VertAxis == VerticalAxis.Right ? Axes.Right : Axes.Left; }

        /// <summary>Per bar series: its slot among the bars at one X, and the value each bar starts from.</summary>
        private List<(Bar bar, int slot, double[] bottoms)> BarLayout(out int slots)
        {
            var result = new List<(Bar, int, double[])>();
            var keys = new List<string>();
            var tops = new Dictionary<(string, double), double>();
            var bars = Series.OfType<Bar>().ToList();
            foreach (var bar in bars)
            {
                var key = bar.MultiBar == MultiBars.Stacked ? "g" + bar.StackGroup : "s" + bars.IndexOf(bar);
                if (!keys.Contains(key)) keys.Add(key);
                var bottoms = new double[bar.XValues.Count];
                for (int i = 0; i < bottoms.Length; i++)
                {
                    double b;
                    tops.TryGetValue((key, bar.XValues[i]), out b);
                    bottoms[i] = b;
                    tops[(key, bar.XValues[i])] = b + bar.YValues[i];
                }
                result.Add((bar, keys.IndexOf(key), bottoms));
            }
            slots = Math.Max(1, keys.Count);
            return result;
        }

        /// <summary>Smallest gap between the distinct X values of the bars (one day if there is none).</summary>
        private double BarSpacing()
        {
            var xs = Series.OfType<Bar>().SelectMany(b => b.XValues).Distinct().OrderBy(x => x).ToList();
            var gap = double.MaxValue;
            for (int i = 1; i < xs.Count; i++) gap = Math.Min(gap, xs[i] - xs[i - 1]);
            return gap == double.MaxValue ? 1 : gap;
        }

        /// <summary>The range the data of an axis spans; value axes include zero.</summary>
        internal Range AutoRange(Axis axis)
        {
            var values = new List<double>();
            if (axis.Horizontal)
            {
                values.AddRange(Series.SelectMany(s => s.XValues));
                if (values.Count > 0 && Series.OfType<Bar>().Any())
                {
                    var half = BarSpacing() / 2;
                    return new Range { Min = values.Min() - half, Max = values.Max() + half };
                }
            }
            else
            {
                int slots;
                foreach (var b in BarLayout(out slots).Where(b => AxisOf(b.bar) == axis))
                    for (int i = 0; i < b.bottoms.Length; i++) values.Add(b.bottoms[i] + b.bar.YValues[i]);
                values.AddRange(Series.Where(s => !(s is Bar) && AxisOf(s) == axis).SelectMany(s => s.YValues));
                // Zero is added to every value axis that has data, line and area series included,
                // whereas TeeChart's automatic range for a line series spans only its own values.
                if (values.Count > 0) values.Add(0);
            }
            if (values.Count == 0) return new Range { Min = 0, Max = 1 };
            var r = new Range { Min = values.Min(), Max = values.Max() };
            if (r.Max <= r.Min) r.Max = r.Min + 1;
            return r;
        }

        private Range View(Axis axis) { return new Range { Min = axis.Minimum, Max = axis.Maximum }; }

        private Rectangle plot;

        private float MapX(double v, Range r) { return (float)(plot.Left + (v - r.Min) / (r.Max - r.Min) * plot.Width); }
        private float MapY(double v, Range r) { return (float)(plot.Bottom - (v - r.Min) / (r.Max - r.Min) * plot.Height); }

        private static double NiceStep(double span, int count)
        {
            var raw = span / Math.Max(1, count);
            var mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (var f in new[] { 1, 2, 5, 10 }) if (f * mag >= raw) return f * mag;
            return 10 * mag;
        }

        private static List<double> ValueTicks(Range r, int count)
        {
            var step = NiceStep(r.Max - r.Min, count);
            var ticks = new List<double>();
            for (var v = Math.Ceiling(r.Min / step) * step; v <= r.Max + step * 1e-9; v += step) ticks.Add(v);
            return ticks;
        }

        private string DateLabel(double v)
        {
            var format = Axes.Bottom.Labels.DateTimeFormat;
            var text = DateTime.FromOADate(v).ToString(string.IsNullOrEmpty(format) ? "g" : format);
            return Axes.Bottom.Labels.MultiLine ? text : text.Replace("\r\n", " ");
        }

        private static void DrawTitle(Graphics g, ChartTitle title, ref Rectangle r, bool top)
        {
            if (string.IsNullOrEmpty(title.Text)) return;
            using (var font = title.Font.Create())
            using (var brush = new SolidBrush(title.Font.Color))
            {
                var size = g.MeasureString(title.Text, font);
                var y = top ? r.Top : r.Bottom - size.Height;
                g.DrawString(title.Text, font, brush, r.Left + (r.Width - size.Width) / 2, y);
                r = top ? Rectangle.FromLTRB(r.Left, r.Top + (int)size.Height, r.Right, r.Bottom)
                        : Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom - (int)size.Height);
            }
        }

        private void DrawLegend(Graphics g, ref Rectangle r)
        {
            var entries = Series.Where(s => !string.IsNullOrEmpty(s.Title)).ToList();
            if (entries.Count == 0) return;
            using (var font = Legend.Font.Create())
            using (var textBrush = new SolidBrush(Legend.Font.Color))
            using (var back = new SolidBrush(Legend.Brush.Color))
            using (var pen = Legend.Pen.Create(Color.Black))
            {
                var h = (int)font.GetHeight(g) + 2;
                var gap = Math.Max(2, h * Legend.VertMargin / 100);
                var widths = entries.Select(s => (int)g.MeasureString(s.Title, font).Width + h + 12).ToList();
                var horizontal = Legend.Alignment == LegendAlignments.Bottom || Legend.Alignment == LegendAlignments.Top;
                // Items in rows (top/bottom) or one column (left/right).
                var rows = new List<List<int>> { new List<int>() };
                var rowWidth = 0;
                for (int i = 0; i < entries.Count; i++)
                {
                    if (rows.Last().Count > 0 && (!horizontal || rowWidth + widths[i] > r.Width - 8)) { rows.Add(new List<int>()); rowWidth = 0; }
                    rows.Last().Add(i);
                    rowWidth += widths[i];
                }
                var boxW = rows.Max(row => row.Sum(i => widths[i])) + 8;
                var boxH = rows.Count * h + 8;
                Rectangle box;
                switch (Legend.Alignment)
                {
                    case LegendAlignments.Top: box = new Rectangle(r.Left + (r.Width - boxW) / 2, r.Top + gap, boxW, boxH); r = Rectangle.FromLTRB(r.Left, box.Bottom + gap, r.Right, r.Bottom); break;
                    case LegendAlignments.Left: box = new Rectangle(r.Left + gap, r.Top + (r.Height - boxH) / 2, boxW, boxH); r = Rectangle.FromLTRB(box.Right + gap, r.Top, r.Right, r.Bottom); break;
                    case LegendAlignments.Right: box = new Rectangle(r.Right - gap - boxW, r.Top + (r.Height - boxH) / 2, boxW, boxH); r = Rectangle.FromLTRB(r.Left, r.Top, box.Left - gap, r.Bottom); break;
                    default: box = new Rectangle(r.Left + (r.Width - boxW) / 2, r.Bottom - gap - boxH, boxW, boxH); r = Rectangle.FromLTRB(r.Left, r.Top, r.Right, box.Top - gap); break;
                }
                g.FillRectangle(back, box);
                if (Legend.Pen.Visible) g.DrawRectangle(pen, box);
                for (int row = 0; row < rows.Count; row++)
                {
                    var x = box.Left + 4;
                    var y = box.Top + 4 + row * h;
                    foreach (var i in rows[row])
                    {
                        using (var swatch = new SolidBrush(entries[i].Color)) g.FillRectangle(swatch, x, y + 2, h - 4, h - 4);
                        g.DrawString(entries[i].Title, font, textBrush, x + h, y);
                        x += widths[i];
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var r = ClientRectangle;
            if (Panel.Color.A > 0) using (var b = new SolidBrush(Panel.Color)) g.FillRectangle(b, r);
            Func<double, int, int> m = (v, size) => (int)(Panel.MarginUnits == PanelMarginUnits.Pixels ? v : v * size / 100);
            r = Rectangle.FromLTRB(r.Left + m(Panel.MarginLeft, r.Width), r.Top + m(Panel.MarginTop, r.Height), r.Right - m(Panel.MarginRight, r.Width), r.Bottom - m(Panel.MarginBottom, r.Height));
            DrawTitle(g, Header, ref r, true);
            DrawTitle(g, SubHeader, ref r, true);
            DrawTitle(g, Footer, ref r, false);
            DrawTitle(g, SubFooter, ref r, false);
            DrawLegend(g, ref r);
            // With no series this stub paints only the panel, titles and legend, while TeeChart
            // still draws the axes of an empty chart.
            if (Series.Count == 0 || r.Width < 40 || r.Height < 40) return;

            var useRight = Series.Any(s => s.VertAxis == VerticalAxis.Right);
            Range left = View(Axes.Left), right = View(Axes.Right), bottom = View(Axes.Bottom);
            using (var leftFont = Axes.Left.Labels.Font.Create())
            using (var rightFont = Axes.Right.Labels.Font.Create())
            using (var bottomFont = Axes.Bottom.Labels.Font.Create())
            using (var leftTitleFont = Axes.Left.Title.Font.Create())
            using (var rightTitleFont = Axes.Right.Title.Font.Create())
            {
                var lineH = bottomFont.GetHeight(g);
                var leftTicks = ValueTicks(left, Math.Max(2, r.Height / 40));
                var rightTicks = ValueTicks(right, Math.Max(2, r.Height / 40));
                Func<List<double>, Axis, Font, int> labelWidth = (ticks, axis, font) => (int)ticks.Max(t => g.MeasureString(t.ToString(axis.Labels.ValueFormat), font).Width) + 6;
                var leftW = labelWidth(leftTicks, Axes.Left, leftFont) + (string.IsNullOrEmpty(Axes.Left.Title.Text) ? 0 : (int)leftTitleFont.GetHeight(g) + 2);
                var rightW = useRight ? labelWidth(rightTicks, Axes.Right, rightFont) + (string.IsNullOrEmpty(Axes.Right.Title.Text) ? 0 : (int)rightTitleFont.GetHeight(g) + 2) : 8;
                var lines = Axes.Bottom.Labels.MultiLine ? Math.Max(1, (Axes.Bottom.Labels.DateTimeFormat ?? "").Split('\n').Length) : 1;
                plot = Rectangle.FromLTRB(r.Left + leftW, r.Top + (int)lineH / 2 + 2, r.Right - rightW, r.Bottom - (int)(lines * lineH) - 6);
                if (plot.Width < 10 || plot.Height < 10) return;

                // Axis titles, rotated along the value axes.
                DrawAxisTitle(g, Axes.Left, leftTitleFont, r.Left, -90);
                if (useRight) DrawAxisTitle(g, Axes.Right, rightTitleFont, r.Right, 90);

                // Value grid and labels.
                DrawValueAxis(g, Axes.Left, leftFont, leftTicks, left, true);
                if (useRight) DrawValueAxis(g, Axes.Right, rightFont, rightTicks, right, false);

                // Date labels: at the bars' X values, else evenly spread; overlapping ones are skipped.
                var bars = Series.OfType<Bar>().ToList();
                var maxLabel = g.MeasureString(DateLabel(bottom.Max), bottomFont).Width + 10;
                var xs = bars.Count > 0
                    ? bars.SelectMany(b => b.XValues).Distinct().OrderBy(x => x).Where(x => x >= bottom.Min && x <= bottom.Max).ToList()
                    : Enumerable.Range(0, Math.Max(2, (int)(plot.Width / maxLabel))).Select(i => bottom.Min + i * (bottom.Max - bottom.Min) / Math.Max(1, (int)(plot.Width / maxLabel) - 1)).ToList();
                var lastRight = float.MinValue;
                using (var labelBrush = new SolidBrush(Axes.Bottom.Labels.Font.Color))
                using (var gridPen = Axes.Bottom.Grid.Create(Color.Gray))
                using (var tickPen = Axes.Bottom.Ticks.Create(Color.Black))
                using (var centre = new StringFormat { Alignment = StringAlignment.Center })
                {
                    foreach (var x in xs)
                    {
                        var px = MapX(x, bottom);
                        var text = DateLabel(x);
                        var w = g.MeasureString(text, bottomFont).Width;
                        if (px - w / 2 < lastRight) continue;
                        lastRight = px + w / 2 + 4;
                        if (Axes.Bottom.Grid.Visible && Axes.Bottom.Grid.Color.A > 0) g.DrawLine(gridPen, px, plot.Top, px, plot.Bottom);
                        g.DrawLine(tickPen, px, plot.Bottom, px, plot.Bottom + 4);
                        g.DrawString(text, bottomFont, labelBrush, px, plot.Bottom + 5, centre);
                    }
                }

                var clip = g.Clip;
                if (Aspect.ClipPoints) g.SetClip(plot);
                DrawSeries(g, left, right, bottom);
                g.Clip = clip;

                using (var axisPen = Axes.Left.AxisPen.Create(Color.Black)) g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                using (var axisPen = Axes.Bottom.AxisPen.Create(Color.Black)) g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                if (useRight) using (var axisPen = Axes.Right.AxisPen.Create(Color.Black)) g.DrawLine(axisPen, plot.Right, plot.Top, plot.Right, plot.Bottom);
            }
        }

        private void DrawAxisTitle(Graphics g, Axis axis, Font font, int x, float angle)
        {
            if (string.IsNullOrEmpty(axis.Title.Text)) return;
            var size = g.MeasureString(axis.Title.Text, font);
            var state = g.Save();
            g.TranslateTransform(x, plot.Top + plot.Height / 2f);
            g.RotateTransform(angle);
            using (var brush = new SolidBrush(axis.Title.Font.Color))
                g.DrawString(axis.Title.Text, font, brush, -size.Width / 2, 0);
            g.Restore(state);
        }

        private void DrawValueAxis(Graphics g, Axis axis, Font font, List<double> ticks, Range range, bool leftSide)
        {
            using (var brush = new SolidBrush(axis.Labels.Font.Color))
            using (var gridPen = axis.Grid.Create(Color.Gray))
            using (var tickPen = axis.Ticks.Create(Color.Black))
            {
                foreach (var t in ticks)
                {
                    var py = MapY(t, range);
                    var text = t.ToString(axis.Labels.ValueFormat);
                    var size = g.MeasureString(text, font);
                    if (axis.Grid.Visible && axis.Grid.Color.A > 0) g.DrawLine(gridPen, plot.Left, py, plot.Right, py);
                    if (leftSide)
                    {
                        g.DrawLine(tickPen, plot.Left - 4, py, plot.Left, py);
                        g.DrawString(text, font, brush, plot.Left - 4 - size.Width, py - size.Height / 2);
                    }
                    else
                    {
                        g.DrawLine(tickPen, plot.Right, py, plot.Right + 4, py);
                        g.DrawString(text, font, brush, plot.Right + 4, py - size.Height / 2);
                    }
                }
            }
        }

        private void DrawSeries(Graphics g, Range left, Range right, Range bottom)
        {
            int slots;
            var layout = BarLayout(out slots);
            var width = (float)(BarSpacing() / (bottom.Max - bottom.Min) * plot.Width * 0.8);
            foreach (var s in Series)
            {
                var range = s.VertAxis == VerticalAxis.Right ? right : left;
                var points = s.XValues.Select((x, i) => new PointF(MapX(x, bottom), MapY(s.YValues[i], range))).ToList();
                if (points.Count == 0) continue;
                var baseY = MapY(Math.Min(Math.Max(0, range.Min), range.Max), range);
                // Marks is never read here, so no value labels appear over bars, whereas TeeChart
                // draws marks above each bar when Marks.Visible is true.
                var bar = s as Bar;
                if (bar != null)
                {
                    var l = layout.First(b => b.bar == bar);
                    var slotW = width / slots;
                    // The outline colour below is derived from the bar colour and bar.Pen.Color is
                    // ignored, whereas TeeChart outlines bars with the pen's own colour.
                    using (var fill = new SolidBrush(bar.Color))
                    using (var pen = new Pen(ControlPaint.Dark(bar.Color), bar.Pen.Width))
                        for (int i = 0; i < points.Count; i++)
                        {
                            var x = points[i].X - width / 2 + l.slot * slotW;
                            float y1 = MapY(l.bottoms[i] + bar.YValues[i], range), y0 = MapY(l.bottoms[i], range);
                            var rect = RectangleF.FromLTRB(x, Math.Min(y0, y1), x + slotW, Math.Max(y0, y1));
                            g.FillRectangle(fill, rect);
                            if (bar.Pen.Visible) g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                        }
                    continue;
                }
                var area = s as Area;
                var linePen = area != null ? area.LinePen : ((FastLine)s).LinePen;
                if (s is FastLine && ((FastLine)s).Stairs)
                    points = points.SelectMany((p, i) => i == 0 ? new[] { p } : new[] { new PointF(p.X, points[i - 1].Y), p }).ToList();
                if (area != null)
                {
                    var polygon = new List<PointF> { new PointF(points[0].X, baseY) };
                    polygon.AddRange(points);
                    polygon.Add(new PointF(points.Last().X, baseY));
                    using (var fill = new SolidBrush(area.AreaBrush.Color.IsEmpty ? area.Color : area.AreaBrush.Color))
                        g.FillPolygon(fill, polygon.ToArray());
                }
                if (!linePen.Visible) continue;
                using (var pen = linePen.Create(s.Color))
                {
                    if (linePen.Color.IsEmpty) pen.Color = s.Color;
                    if (points.Count > 1) g.DrawLines(pen, points.ToArray());
                    else g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
            }
        }

        #region Zoom and scroll with the mouse

        private Point dragStart;
        private MouseButtons dragButton;
        private Dictionary<Axis, (bool automatic, double min, double max)> beforeZoom;

        private IEnumerable<Axis> DataAxes { get { return new[] { Axes.Bottom, Axes.Left, Axes.Right }; } }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragStart = e.Location;
            dragButton = e.Button;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragButton != MouseButtons.Right || plot.Width == 0) return;
            var dx = e.X - dragStart.X;
            var dy = e.Y - dragStart.Y;
            if (dx == 0 && dy == 0) return;
            foreach (var axis in DataAxes)
            {
                var r = View(axis);
                var shift = axis.Horizontal ? -dx * (r.Max - r.Min) / plot.Width : dy * (r.Max - r.Min) / plot.Height;
                axis.SetMinMax(r.Min + shift, r.Max + shift);
            }
            dragStart = e.Location;
            OnScroll(EventArgs.Empty);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var button = dragButton;
            dragButton = MouseButtons.None;
            if (button != MouseButtons.Left || plot.Width == 0) return;
            if (e.X - dragStart.X > 5 && e.Y - dragStart.Y > 5)
            {
                if (beforeZoom == null) beforeZoom = DataAxes.ToDictionary(a => a, a => (a.Automatic, a.Minimum, a.Maximum));
                Range bottom = View(Axes.Bottom), left = View(Axes.Left), right = View(Axes.Right);
                Func<int, Range, double> toX = (px, r) => r.Min + (px - plot.Left) * (r.Max - r.Min) / plot.Width;
                Func<int, Range, double> toY = (py, r) => r.Min + (plot.Bottom - py) * (r.Max - r.Min) / plot.Height;
                Axes.Bottom.SetMinMax(toX(dragStart.X, bottom), toX(e.X, bottom));
                Axes.Left.SetMinMax(toY(e.Y, left), toY(dragStart.Y, left));
                Axes.Right.SetMinMax(toY(e.Y, right), toY(dragStart.Y, right));
                OnZoomed(EventArgs.Empty);
            }
            else if (e.X - dragStart.X < -5 || e.Y - dragStart.Y < -5)
            {
                if (beforeZoom != null)
                    foreach (var saved in beforeZoom)
                    {
                        saved.Key.SetMinMax(saved.Value.min, saved.Value.max);
                        saved.Key.Automatic = saved.Value.automatic;
                    }
                beforeZoom = null;
                Invalidate();
                OnUndoneZoom(EventArgs.Empty);
            }
        }

        #endregion
    }
}
