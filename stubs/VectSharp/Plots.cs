// Stand-in for VectSharp.Plots: a coordinate system, data lines (straight or smoothed), scatter
// points, grids, axes with ticks, labels and titles, text labels, and a plot that renders them to
// a page cropped to what was drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VectSharp.Plots
{
    public interface IPlotElement { }

    internal interface IDrawable { void Draw(Canvas canvas); }

    public interface ICoordinateSystem<in T>
    {
        Point ToPlotCoordinates(T dataPoint);
    }

    /// <summary>Maps data [x, y] linearly onto a Width x Height area, y upwards.</summary>
    public class LinearCoordinateSystem2D : ICoordinateSystem<IReadOnlyList<double>>
    {
        public LinearCoordinateSystem2D(IEnumerable<IReadOnlyList<double>> data, double width, double height)
        {
            var points = data?.ToList() ?? new List<IReadOnlyList<double>>();
            Width = width; Height = height;
            if (points.Count > 0)
            {
                MinX = points.Min(p => p[0]); MaxX = points.Max(p => p[0]);
                MinY = points.Min(p => p[1]); MaxY = points.Max(p => p[1]);
            }
        }
        public double Width { get; }
        public double Height { get; }
        public double MinX { get; set; }
        public double MaxX { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }

        public Point ToPlotCoordinates(IReadOnlyList<double> p)
        {
            double x = MaxX == MinX ? 0 : (p[0] - MinX) / (MaxX - MinX) * Width;
            double y = MaxY == MinY ? Height : Height - (p[1] - MinY) / (MaxY - MinY) * Height;
            return new Point(x, y);
        }
    }

    public class PlotElementPresentationAttributes
    {
        public Font Font { get; set; } = new Font(FontFamily.ResolveFontFamily("Helvetica"), 12);
        public Brush Stroke { get; set; } = new SolidColourBrush(Colour.FromRgb(0, 0, 0));
        public Brush Fill { get; set; } = new SolidColourBrush(Colour.FromRgb(0, 0, 0));
        public double LineWidth { get; set; } = 1;
        public LineDash LineDash { get; set; } = LineDash.SolidLine;
    }

    public abstract class PlotElement : IPlotElement, IDrawable
    {
        public PlotElementPresentationAttributes PresentationAttributes { get; set; } = new();
        internal abstract void Draw(Canvas canvas);
        void IDrawable.Draw(Canvas canvas) => Draw(canvas);
    }

    public class DataLine<T> : PlotElement
    {
        public DataLine(IEnumerable<T> data, ICoordinateSystem<T> coordinateSystem) { Data = data; CoordinateSystem = coordinateSystem; }
        public IEnumerable<T> Data { get; set; }
        public ICoordinateSystem<T> CoordinateSystem { get; set; }
        public bool Smooth { get; set; }

        internal override void Draw(Canvas canvas)
        {
            var pts = (Data ?? []).Select(CoordinateSystem.ToPlotCoordinates).ToList();
            if (pts.Count < 2) return;
            canvas.Path(pts, Smooth, PresentationAttributes);
        }
    }

    public class ScatterPoints<T> : PlotElement
    {
        public ScatterPoints(IEnumerable<T> data, ICoordinateSystem<T> coordinateSystem) { Data = data; CoordinateSystem = coordinateSystem; }
        public IEnumerable<T> Data { get; set; }
        public ICoordinateSystem<T> CoordinateSystem { get; set; }
        public double Size { get; set; } = 1;

        internal override void Draw(Canvas canvas)
        {
            foreach (var p in (Data ?? []).Select(CoordinateSystem.ToPlotCoordinates)) canvas.Circle(p, Size, PresentationAttributes);
        }
    }

    /// <summary>Lines joining matching points of two sides, IntervalCount + 1 of them.</summary>
    public class Grid : PlotElement
    {
        private readonly IReadOnlyList<double> s1a, s1b, s2a, s2b;
        private readonly ICoordinateSystem<IReadOnlyList<double>> cs;
        public Grid(IReadOnlyList<double> side1Start, IReadOnlyList<double> side1End, IReadOnlyList<double> side2Start, IReadOnlyList<double> side2End, ICoordinateSystem<IReadOnlyList<double>> coordinateSystem)
        {
            s1a = side1Start; s1b = side1End; s2a = side2Start; s2b = side2End; cs = coordinateSystem;
        }
        public int IntervalCount { get; set; } = 10;

        internal override void Draw(Canvas canvas)
        {
            for (int i = 0; i <= IntervalCount; i++)
            {
                double t = IntervalCount == 0 ? 0 : (double)i / IntervalCount;
                canvas.Path([cs.ToPlotCoordinates(Lerp(s1a, s1b, t)), cs.ToPlotCoordinates(Lerp(s2a, s2b, t))], false, PresentationAttributes);
            }
        }

        internal static double[] Lerp(IReadOnlyList<double> a, IReadOnlyList<double> b, double t) =>
            [a[0] + (b[0] - a[0]) * t, a[1] + (b[1] - a[1]) * t];
    }

    public abstract class AxisElement : PlotElement
    {
        protected AxisElement(IReadOnlyList<double> start, IReadOnlyList<double> end, ICoordinateSystem<IReadOnlyList<double>> coordinateSystem)
        {
            Start = start; End = end; CoordinateSystem = coordinateSystem;
        }
        public IReadOnlyList<double> Start { get; }
        public IReadOnlyList<double> End { get; }
        public ICoordinateSystem<IReadOnlyList<double>> CoordinateSystem { get; }

        /// <summary>Page-space start, end, unit direction and the unit normal (to the right of the direction).</summary>
        internal (Point a, Point b, double dx, double dy, double nx, double ny) Geometry()
        {
            var a = CoordinateSystem.ToPlotCoordinates(Start);
            var b = CoordinateSystem.ToPlotCoordinates(End);
            double len = Math.Max(1e-9, Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)));
            double dx = (b.X - a.X) / len, dy = (b.Y - a.Y) / len;
            return (a, b, dx, dy, -dy, dx);
        }
    }

    public class ContinuousAxis : AxisElement
    {
        public ContinuousAxis(IReadOnlyList<double> start, IReadOnlyList<double> end, ICoordinateSystem<IReadOnlyList<double>> coordinateSystem) : base(start, end, coordinateSystem) { }
        public double ArrowSize { get; set; } = 3;

        internal override void Draw(Canvas canvas)
        {
            var (a, b, dx, dy, nx, ny) = Geometry();
            canvas.Path([a, b], false, PresentationAttributes);
            if (ArrowSize > 0)
            {
                canvas.Path([new Point(b.X - dx * ArrowSize + nx * ArrowSize, b.Y - dy * ArrowSize + ny * ArrowSize), b,
                             new Point(b.X - dx * ArrowSize - nx * ArrowSize, b.Y - dy * ArrowSize - ny * ArrowSize)], false, PresentationAttributes);
            }
        }
    }

    public class ContinuousAxisTicks : AxisElement
    {
        public ContinuousAxisTicks(IReadOnlyList<double> start, IReadOnlyList<double> end, ICoordinateSystem<IReadOnlyList<double>> coordinateSystem) : base(start, end, coordinateSystem) { }
        public int IntervalCount { get; set; } = 10;
        public double SizeAbove { get; set; } = 3;
        public double SizeBelow { get; set; } = 3;

        internal override void Draw(Canvas canvas)
        {
            var (_, _, _, _, nx, ny) = Geometry();
            for (int i = 0; i <= IntervalCount; i++)
            {
                var p = CoordinateSystem.ToPlotCoordinates(Grid.Lerp(Start, End, IntervalCount == 0 ? 0 : (double)i / IntervalCount));
                canvas.Path([new Point(p.X - nx * SizeAbove, p.Y - ny * SizeAbove), new Point(p.X + nx * SizeBelow, p.Y + ny * SizeBelow)], false, PresentationAttributes);
            }
        }
    }

    public class ContinuousAxisLabels : AxisElement
    {
        public ContinuousAxisLabels(IReadOnlyList<double> start, IReadOnlyList<double> end, ICoordinateSystem<IReadOnlyList<double>> coordinateSystem) : base(start, end, coordinateSystem) { }
        public int IntervalCount { get; set; } = 10;
        public double Rotation { get; set; }
        public TextAnchors Alignment { get; set; } = TextAnchors.Center;
        public TextBaselines Baseline { get; set; } = TextBaselines.Top;
        /// <summary>Distance of label i from the axis, along the axis normal.</summary>
        public Func<int, double> Position { get; set; } = _ => 10;
        /// <summary>The text of the label at a data point (given as [x, y]) and its index.</summary>
        public Func<IReadOnlyList<double>, int, IEnumerable<FormattedText>> TextFormat { get; set; }

        internal override void Draw(Canvas canvas)
        {
            var (_, _, _, _, nx, ny) = Geometry();
            for (int i = 0; i <= IntervalCount; i++)
            {
                var data = Grid.Lerp(Start, End, IntervalCount == 0 ? 0 : (double)i / IntervalCount);
                var p = CoordinateSystem.ToPlotCoordinates(data);
                var texts = TextFormat?.Invoke(data, i)?.ToList()
                    ?? [new FormattedText(data[0].ToString("0.##", CultureInfo.InvariantCulture), PresentationAttributes.Font, Script.Normal, PresentationAttributes.Fill)];
                double pos = Position?.Invoke(i) ?? 10;
                canvas.Text(new Point(p.X + nx * pos, p.Y + ny * pos), texts, Alignment, Baseline, Rotation, PresentationAttributes);
            }
        }
    }

    public class ContinuousAxisTitle : AxisElement
    {
        private readonly List<FormattedText> title;
        public ContinuousAxisTitle(IEnumerable<FormattedText> title, IReadOnlyList<double> start, IReadOnlyList<double> end, ICoordinateSystem<IReadOnlyList<double>> coordinateSystem)
            : base(start, end, coordinateSystem) { this.title = title?.ToList() ?? []; }
        public TextAnchors Alignment { get; set; } = TextAnchors.Center;
        public TextBaselines Baseline { get; set; } = TextBaselines.Top;
        public double Position { get; set; } = 30;

        internal override void Draw(Canvas canvas)
        {
            var (a, b, dx, dy, nx, ny) = Geometry();
            var mid = new Point((a.X + b.X) / 2 + nx * Position, (a.Y + b.Y) / 2 + ny * Position);
            double angle = Math.Atan2(dy, dx) * 180 / Math.PI;
            canvas.Text(mid, title, Alignment, Baseline, angle, PresentationAttributes);
        }
    }

    public class TextLabel<T> : PlotElement
    {
        public TextLabel(string text, T position, ICoordinateSystem<T> coordinateSystem) { Text = text; Position = position; CoordinateSystem = coordinateSystem; }
        public string Text { get; set; }
        public T Position { get; set; }
        public ICoordinateSystem<T> CoordinateSystem { get; set; }
        public TextAnchors Alignment { get; set; } = TextAnchors.Center;
        public TextBaselines Baseline { get; set; } = TextBaselines.Middle;
        public double Rotation { get; set; }

        internal override void Draw(Canvas canvas)
        {
            var p = CoordinateSystem.ToPlotCoordinates(Position);
            canvas.Text(p, [new FormattedText(Text ?? string.Empty, PresentationAttributes.Font, Script.Normal, PresentationAttributes.Fill)],
                Alignment, Baseline, Rotation, PresentationAttributes);
        }
    }

    public class Plot
    {
        private readonly List<IPlotElement> elements = new();
        public IReadOnlyList<IPlotElement> PlotElements => elements;
        public void AddPlotElement(IPlotElement element) => elements.Add(element);
        public void AddPlotElements(params IPlotElement[] plotElements) => elements.AddRange(plotElements);

        /// <summary>Draws every element in order onto a page cropped to the drawing plus a margin.</summary>
        public Page Render()
        {
            var canvas = new Canvas();
            foreach (var e in elements.OfType<IDrawable>()) e.Draw(canvas);
            return canvas.ToPage(10);
        }
    }

    /// <summary>Collects SVG elements in plot coordinates and the bounds of what they cover.</summary>
    internal sealed class Canvas
    {
        private readonly List<XElement> items = new();
        private double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
        private static readonly XNamespace Svg = "http://www.w3.org/2000/svg";

        private static string F(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);

        private void Cover(double x, double y)
        {
            minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
            minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
        }

        /// <summary>
        /// Only solid colours reach the drawing; a LinearGradientBrush or RadialGradientBrush
        /// becomes none here, so that stroke or fill disappears, whereas VectSharp paints
        /// gradients.
        /// </summary>
        private static string Colour(Brush brush) => brush is SolidColourBrush s ? s.Colour.ToCSSString(false) : "none";

        internal void Path(IReadOnlyList<Point> pts, bool smooth, PlotElementPresentationAttributes attrs)
        {
            if (attrs.Stroke == null) return;
            var d = new StringBuilder($"M {F(pts[0].X)} {F(pts[0].Y)}");
            for (int i = 1; i < pts.Count; i++)
            {
                if (smooth && pts.Count > 2)
                {
                    // Catmull-Rom segment as a cubic Bezier
                    var p0 = pts[Math.Max(0, i - 2)]; var p1 = pts[i - 1]; var p2 = pts[i]; var p3 = pts[Math.Min(pts.Count - 1, i + 1)];
                    var c1 = new Point(p1.X + (p2.X - p0.X) / 6, p1.Y + (p2.Y - p0.Y) / 6);
                    var c2 = new Point(p2.X - (p3.X - p1.X) / 6, p2.Y - (p3.Y - p1.Y) / 6);
                    d.Append($" C {F(c1.X)} {F(c1.Y)} {F(c2.X)} {F(c2.Y)} {F(p2.X)} {F(p2.Y)}");
                }
                else d.Append($" L {F(pts[i].X)} {F(pts[i].Y)}");
            }
            foreach (var p in pts) Cover(p.X, p.Y);
            var e = new XElement(Svg + "path", new XAttribute("d", d.ToString()), new XAttribute("fill", "none"),
                new XAttribute("stroke", Colour(attrs.Stroke)), new XAttribute("stroke-width", F(attrs.LineWidth)));
            // Only UnitsOn and UnitsOff are written; the Phase of VectSharp's LineDash is dropped,
            // so a phased dash starts at the beginning of its pattern here.
            if (attrs.LineDash != null && attrs.LineDash.UnitsOn > 0)
            {
                e.Add(new XAttribute("stroke-dasharray", $"{F(attrs.LineDash.UnitsOn)} {F(attrs.LineDash.UnitsOff)}"));
            }
            items.Add(e);
        }

        internal void Circle(Point p, double r, PlotElementPresentationAttributes attrs)
        {
            Cover(p.X - r, p.Y - r); Cover(p.X + r, p.Y + r);
            var e = new XElement(Svg + "circle", new XAttribute("cx", F(p.X)), new XAttribute("cy", F(p.Y)), new XAttribute("r", F(r)),
                new XAttribute("fill", attrs.Fill == null ? "none" : Colour(attrs.Fill)));
            if (attrs.Stroke != null) e.Add(new XAttribute("stroke", Colour(attrs.Stroke)), new XAttribute("stroke-width", F(attrs.LineWidth)));
            items.Add(e);
        }

        internal void Text(Point at, IReadOnlyList<FormattedText> parts, TextAnchors anchor, TextBaselines baseline, double rotation, PlotElementPresentationAttributes attrs)
        {
            string text = string.Concat(parts.Select(p => p.Text));
            if (text.Length == 0) return;
            // The whole text is drawn in the first run's font and the first non-empty run's brush,
            // and Script is ignored, so subscripts and superscripts sit on the baseline; VectSharp
            // draws each FormattedText run with its own font, brush and script.
            var font = parts.FirstOrDefault(p => p.Font != null)?.Font ?? attrs.Font;
            var brush = parts.FirstOrDefault(p => p.Text.Length > 0 && p.Brush != null)?.Brush ?? attrs.Fill;
            double size = font.FontSize, width = font.MeasureWidth(text);
            // Baselines use fixed fractions of the font size (0.8 for Top, 0.35 for Middle, 0
            // otherwise, so Bottom is placed like Baseline) rather than the ascent and descent
            // VectSharp measures from the font; with a 12 point font, Top puts the baseline 9.6
            // below the anchor, and the covered box at the next step is only as exact as these
            // fractions.
            double shift = baseline switch { TextBaselines.Top => size * 0.8, TextBaselines.Middle => size * 0.35, _ => 0 };
            double left = anchor switch { TextAnchors.Center => -width / 2, TextAnchors.Right => -width, _ => 0 };
            // cover the text's box, rotated about its anchor point
            double rad = rotation * Math.PI / 180, cos = Math.Cos(rad), sin = Math.Sin(rad);
            foreach (var (x, y) in new[] { (left, shift - size), (left + width, shift - size), (left, shift), (left + width, shift) })
            {
                Cover(at.X + x * cos - y * sin, at.Y + x * sin + y * cos);
            }
            var e = new XElement(Svg + "text", new XAttribute("x", F(at.X)), new XAttribute("y", F(at.Y + shift)),
                new XAttribute("font-family", font.FontFamily?.FamilyName ?? "sans-serif"), new XAttribute("font-size", F(size)),
                new XAttribute("fill", Colour(brush)),
                new XAttribute("text-anchor", anchor switch { TextAnchors.Center => "middle", TextAnchors.Right => "end", _ => "start" }),
                text);
            if (rotation != 0) e.Add(new XAttribute("transform", $"rotate({F(rotation)} {F(at.X)} {F(at.Y)})"));
            items.Add(e);
        }

        internal Page ToPage(double margin)
        {
            if (items.Count == 0) return new Page(0, 0);
            var page = new Page(maxX - minX + 2 * margin, maxY - minY + 2 * margin);
            var g = new XElement(Svg + "g", new XAttribute("transform", $"translate({F(margin - minX)} {F(margin - minY)})"));
            foreach (var e in items) g.Add(e);
            page.Elements.Add(g);
            return page;
        }
    }
}
