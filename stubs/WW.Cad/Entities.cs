// Stand-in for WW.Cad's entities (WW.Cad.Model.Entities): each entity knows its points (for
// bounds and transforms), how to draw itself as lines and text, and how to copy itself.
using WW.Math;
using WW.Cad.Base;
using WW.Cad.Model;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Objects.MLeader;
using WW.Cad.Model.Tables;

namespace WW.Cad.Model.Entities
{
    public enum TextHorizontalAlignment { Left, Center, Right, Aligned, Middle, Fit }
    public enum TextVerticalAlignment { Baseline, Bottom, Middle, Top }
    public enum AttachmentPoint { TopLeft = 1, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    [Flags] public enum BoundaryPathType { Default = 0, External = 1, Polyline = 2, Derived = 4, Textbox = 8, Outermost = 16 }

    /// <summary>Options for transforming entities in place; the stand-in has none to set.</summary>
    public class TransformConfig { }

    /// <summary>What an entity hands the renderer: lines and texts in model coordinates.</summary>
    public interface IPrimitiveSink
    {
        void Line(Point3D a, Point3D b, EntityColor color);
        void Text(string text, Point3D position, double height, double rotation, EntityColor color);
    }

    public abstract class DxfEntity
    {
        public DxfLayer? Layer { get; set; }
        public EntityColor Color { get; set; } = EntityColor.ByLayer;
        public DxfLineType? LineType { get; set; }
        public bool Visible { get; set; } = true;
        public ulong Handle { get; set; }

        public abstract string EntityType { get; }
        /// <summary>The defining points; transforms move them, bounds cover them.</summary>
        internal abstract IEnumerable<Point3D> GetPoints();
        internal abstract void SetPoints(IList<Point3D> points);
        internal virtual void ScaleSizes(double factor) { }
        internal abstract void Draw(IPrimitiveSink sink, Matrix4D transform, DxfModel model);
        protected abstract DxfEntity CreateCopy(CloneContext context);

        public object Clone(CloneContext context)
        {
            var c = CreateCopy(context);
            c.Layer = context.MapLayer(Layer);
            c.Color = Color;
            c.LineType = context.MapLineType(LineType);
            c.Visible = Visible;
            return c;
        }

        public void TransformMe(TransformConfig config, Matrix4D transform)
        {
            SetPoints(GetPoints().Select(transform.Transform).ToList());
            ScaleSizes(transform.Scale);
        }

        internal EntityColor ResolveColor(EntityColor byBlock) => Color.ColorType switch
        {
            ColorType.ByLayer => Layer?.Color ?? EntityColor.CreateFromRgb(0),
            ColorType.ByBlock => byBlock,
            _ => Color,
        };

        protected static IEnumerable<Point3D> Transformed(Matrix4D m, IEnumerable<Point3D> pts) => pts.Select(m.Transform);
    }

    public class DxfEntityCollection : List<DxfEntity>
    {
        public DxfEntityCollection() { }
        public DxfEntityCollection(IEnumerable<DxfEntity> items) : base(items) { }
    }

    public class DxfLine : DxfEntity
    {
        public Point3D Start { get; set; }
        public Point3D End { get; set; }
        public DxfLine() { }
        public DxfLine(Point3D start, Point3D end) { Start = start; End = end; }
        public DxfLine(EntityColor color, Point3D start, Point3D end) : this(start, end) { Color = color; }
        public override string EntityType => "LINE";
        internal override IEnumerable<Point3D> GetPoints() => [Start, End];
        internal override void SetPoints(IList<Point3D> p) { Start = p[0]; End = p[1]; }
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model) => s.Line(m.Transform(Start), m.Transform(End), Color);
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfLine(Start, End);
    }

    public class DxfPoint : DxfEntity
    {
        public Point3D Position { get; set; }
        public DxfPoint() { }
        public DxfPoint(Point3D p) { Position = p; }
        public DxfPoint(EntityColor color, Point3D p) : this(p) { Color = color; }
        public override string EntityType => "POINT";
        internal override IEnumerable<Point3D> GetPoints() => [Position];
        internal override void SetPoints(IList<Point3D> p) => Position = p[0];
        /// <summary>
        /// Points draw nothing in this stub; WW.Cad renders a point entity as a marker shaped by
        /// the drawing's point display mode.
        /// </summary>
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model) { }
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfPoint(Position);
    }

    public class DxfCircle : DxfEntity
    {
        public Point3D Center { get; set; }
        public double Radius { get; set; }
        public DxfCircle() { }
        public DxfCircle(Point3D center, double radius) { Center = center; Radius = radius; }
        public DxfCircle(EntityColor color, Point3D center, double radius) : this(center, radius) { Color = color; }
        public override string EntityType => "CIRCLE";
        internal override IEnumerable<Point3D> GetPoints() => [Center + new Vector3D(-Radius, -Radius, 0), Center + new Vector3D(Radius, Radius, 0)];
        internal override void SetPoints(IList<Point3D> p) { Center = new((p[0].X + p[1].X) / 2, (p[0].Y + p[1].Y) / 2, p[0].Z); Radius = System.Math.Abs(p[1].X - p[0].X) / 2; }
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            // Always 36 chords here; WW.Cad takes the count from
            // GraphicsConfig.NoOfArcLineSegments.
            const int n = 36;
            for (int i = 0; i < n; i++)
            {
                double a = 2 * System.Math.PI * i / n, b = 2 * System.Math.PI * (i + 1) / n;
                s.Line(m.Transform(Center + Vector3D.FromAngle(a) * Radius), m.Transform(Center + Vector3D.FromAngle(b) * Radius), Color);
            }
        }
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfCircle(Center, Radius);
    }

    public class DxfLwPolyline : DxfEntity
    {
        /// <summary>
        /// A vertex holds only its position in this stub; WW.Cad vertices also carry a bulge and
        /// start and end widths, so here arc segments and widths are lost and every segment draws
        /// straight.
        /// </summary>
        public struct Vertex { public Point2D Position; public Vertex(Point2D p) { Position = p; } }
        public List<Vertex> Vertices { get; } = new();
        public bool Closed { get; set; }
        public double Elevation { get; set; }
        public DxfLwPolyline() { }
        public DxfLwPolyline(IEnumerable<Point2D> points) { Vertices.AddRange(points.Select(p => new Vertex(p))); }
        public override string EntityType => "LWPOLYLINE";
        internal override IEnumerable<Point3D> GetPoints() => Vertices.Select(v => new Point3D(v.Position, Elevation));
        internal override void SetPoints(IList<Point3D> p) { for (int i = 0; i < p.Count; i++) Vertices[i] = new Vertex(new Point2D(p[i].X, p[i].Y)); }
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            var pts = GetPoints().Select(m.Transform).ToList();
            for (int i = 0; i + 1 < pts.Count; i++) s.Line(pts[i], pts[i + 1], Color);
            if (Closed && pts.Count > 2) s.Line(pts[^1], pts[0], Color);
        }
        protected override DxfEntity CreateCopy(CloneContext c) { var p = new DxfLwPolyline(Vertices.Select(v => v.Position)) { Closed = Closed, Elevation = Elevation }; return p; }
    }

    /// <summary>The four corners of a solid; AddRange fills them in order.</summary>
    public sealed class SolidPoints : IEnumerable<Point3D>
    {
        private readonly Point3D[] items = new Point3D[4];
        private int next;
        public Point3D this[int i] { get => items[i]; set => items[i] = value; }
        public void AddRange(IEnumerable<Point3D> points) { foreach (var p in points) items[next++ % 4] = p; }
        public IEnumerator<Point3D> GetEnumerator() => ((IEnumerable<Point3D>)items).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class DxfSolid : DxfEntity
    {
        public SolidPoints Points { get; } = new();
        public override string EntityType => "SOLID";
        internal override IEnumerable<Point3D> GetPoints() => Points;
        internal override void SetPoints(IList<Point3D> p) { for (int i = 0; i < 4; i++) Points[i] = p[i]; }
        /// <summary>
        /// Only the outline is drawn here, corners in the order 0, 1, 3, 2 that DXF uses for
        /// solids; WW.Cad fills the solid.
        /// </summary>
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            var p = Points.Select(m.Transform).ToArray();
            s.Line(p[0], p[1], Color); s.Line(p[1], p[3], Color); s.Line(p[3], p[2], Color); s.Line(p[2], p[0], Color);
        }
        protected override DxfEntity CreateCopy(CloneContext c) { var n = new DxfSolid(); n.Points.AddRange(Points); return n; }
    }

    public class DxfPattern
    {
        public class Line
        {
            public double Angle { get; set; }
            public Point2D BasePoint { get; set; }
            public Vector2D Offset { get; set; }
            public List<double> DashLengths { get; } = new();
        }
        public string Name { get; set; } = "USER";
        public List<Line> Lines { get; } = new();
    }

    public class DxfHatch : DxfEntity
    {
        public class BoundaryPath
        {
            public class Polyline
            {
                public bool Closed { get; set; }
                public List<Point2D> Vertices { get; } = new();
                public Polyline(bool closed, IEnumerable<Point2D> points) { Closed = closed; Vertices.AddRange(points); }
            }
            public BoundaryPathType Type { get; set; }
            public Polyline? PolylineData { get; set; }
            public List<DxfEntity> BoundaryObjects { get; } = new();
        }
        public DxfPattern? Pattern { get; set; }
        public List<BoundaryPath> BoundaryPaths { get; } = new();
        public override string EntityType => "HATCH";
        internal override IEnumerable<Point3D> GetPoints() => BoundaryPaths.Where(b => b.PolylineData is not null).SelectMany(b => b.PolylineData!.Vertices).Select(v => new Point3D(v, 0));
        internal override void SetPoints(IList<Point3D> p)
        {
            int k = 0;
            foreach (var b in BoundaryPaths.Where(b => b.PolylineData is not null))
                for (int i = 0; i < b.PolylineData!.Vertices.Count; i++) { b.PolylineData.Vertices[i] = new Point2D(p[k].X, p[k].Y); k++; }
        }
        /// <summary>
        /// Only polyline boundaries are drawn, always closed and as outlines, while BoundaryObjects
        /// and the pattern are ignored; WW.Cad fills the hatch with its pattern or solid fill and
        /// draws edge-defined boundaries too.
        /// </summary>
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            foreach (var b in BoundaryPaths.Where(b => b.PolylineData is not null))
            {
                var pts = b.PolylineData!.Vertices.Select(v => m.Transform(new Point3D(v, 0))).ToList();
                for (int i = 0; i < pts.Count; i++) s.Line(pts[i], pts[(i + 1) % pts.Count], Color);
            }
        }
        protected override DxfEntity CreateCopy(CloneContext c)
        {
            var h = new DxfHatch { Pattern = Pattern };
            foreach (var b in BoundaryPaths) h.BoundaryPaths.Add(new BoundaryPath { Type = b.Type, PolylineData = b.PolylineData is null ? null : new BoundaryPath.Polyline(b.PolylineData.Closed, b.PolylineData.Vertices) });
            return h;
        }
    }

    /// <summary>Single-line text.</summary>
    public class DxfText : DxfEntity
    {
        public string Text { get; set; } = "";
        public Point3D AlignmentPoint1 { get; set; }
        public Point3D? AlignmentPoint2 { get; set; }
        public double Height { get; set; } = 0.2;
        public double Rotation { get; set; }
        public double WidthFactor { get; set; } = 1;
        public DxfTextStyle? Style { get; set; }
        public TextHorizontalAlignment HorizontalAlignment { get; set; }
        public TextVerticalAlignment VerticalAlignment { get; set; }
        public DxfText() { }
        public DxfText(string text, Point3D position, double height) { Text = text; AlignmentPoint1 = position; Height = height; }
        public override string EntityType => "TEXT";
        private Point3D Anchor => AlignmentPoint2 ?? AlignmentPoint1;
        public Bounds2D TextBounds => TextMetrics.Bounds(Text, Height * WidthFactor, Height, TextMetrics.Offset(HorizontalAlignment, VerticalAlignment), Anchor);
        internal override IEnumerable<Point3D> GetPoints() { var b = TextBounds; return AlignmentPoint2 is null ? [AlignmentPoint1, new Point3D(b.Max, 0)] : [AlignmentPoint1, AlignmentPoint2.Value]; }
        internal override void SetPoints(IList<Point3D> p) { AlignmentPoint1 = p[0]; if (AlignmentPoint2 is not null) AlignmentPoint2 = p[1]; }
        internal override void ScaleSizes(double f) => Height *= f;
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            var b = TextBounds;
            s.Text(Text, m.Transform(new Point3D(b.Min.X, b.Min.Y, 0)), Height * m.Scale, Rotation, Color);
        }
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfText(Text, AlignmentPoint1, Height)
        { AlignmentPoint2 = AlignmentPoint2, Rotation = Rotation, WidthFactor = WidthFactor, Style = c.MapTextStyle(Style), HorizontalAlignment = HorizontalAlignment, VerticalAlignment = VerticalAlignment };
    }

    /// <summary>Multi-line text; \P breaks lines and {\X...;} groups hold format codes.</summary>
    public class DxfMText : DxfEntity
    {
        public string Text { get; set; } = "";
        public Point3D InsertionPoint { get; set; }
        public double Height { get; set; } = 0.2;
        public double ReferenceRectangleWidth { get; set; }
        public Vector3D XAxis { get; set; } = Vector3D.XAxis;
        public Vector3D ZAxis { get; set; } = Vector3D.ZAxis;
        public AttachmentPoint AttachmentPoint { get; set; } = AttachmentPoint.TopLeft;
        public DxfTextStyle? Style { get; set; }
        public DxfMText() { }
        public DxfMText(string text, Point3D position) { Text = text; InsertionPoint = position; }
        public DxfMText(string text, Point3D position, double height) : this(text, position) { Height = height; }
        public override string EntityType => "MTEXT";

        /// <summary>The text without format codes, lines joined with "\r\n".</summary>
        public string SimplifiedText => TextMetrics.Simplify(Text);
        public Bounds2D TextBounds
        {
            get
            {
                var lines = SimplifiedText.Split("\r\n");
                int a = (int)AttachmentPoint - 1;
                // ReferenceRectangleWidth is not used, so lines never wrap here, unlike WW.Cad.
                // Example: lines of 10 and 4 characters at height 0.2 give a box 10·0.2·0.8 = 1.6
                // wide and 2·0.2·1.5 = 0.6 tall; MiddleCenter (index 4) starts it 0.8 left of the
                // insertion point with its top 0.3 above it.
                double w = lines.Max(l => l.Length) * Height * TextMetrics.CharWidth, h = lines.Length * Height * TextMetrics.LineSpacing;
                double x = InsertionPoint.X - (a % 3) * w / 2, yTop = InsertionPoint.Y + (a / 3) * h / 2;
                return new Bounds2D(new Point2D(x, yTop - h), new Point2D(x + w, yTop));
            }
        }
        internal override IEnumerable<Point3D> GetPoints() { var b = TextBounds; return [InsertionPoint, new Point3D(b.Min, 0), new Point3D(b.Max, 0)]; }
        internal override void SetPoints(IList<Point3D> p) => InsertionPoint = p[0];
        internal override void ScaleSizes(double f) => Height *= f;
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            var b = TextBounds;
            var lines = SimplifiedText.Split("\r\n");
            double rot = System.Math.Atan2(XAxis.Y, XAxis.X);
            for (int i = 0; i < lines.Length; i++)
                s.Text(lines[i], m.Transform(new Point3D(b.Min.X, b.Max.Y - (i + 1) * Height * TextMetrics.LineSpacing + Height * 0.3, 0)), Height * m.Scale, rot, Color);
        }
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfMText(Text, InsertionPoint, Height)
        { XAxis = XAxis, ZAxis = ZAxis, AttachmentPoint = AttachmentPoint, Style = c.MapTextStyle(Style), ReferenceRectangleWidth = ReferenceRectangleWidth };
    }

    internal static class TextMetrics
    {
        /// <summary>
        /// Text sizes are estimated here from character counts, 0.8 of the height per character and
        /// 1.5 heights per line, instead of from the glyph metrics of the style's font as WW.Cad
        /// does.
        /// </summary>
        internal const double CharWidth = 0.8, LineSpacing = 1.5;
        internal static (double, double) Offset(TextHorizontalAlignment h, TextVerticalAlignment v) => (
            h switch { TextHorizontalAlignment.Center or TextHorizontalAlignment.Middle => 0.5, TextHorizontalAlignment.Right => 1, _ => 0 },
            h == TextHorizontalAlignment.Middle && v == TextVerticalAlignment.Baseline ? 0.5 : v switch { TextVerticalAlignment.Middle => 0.5, TextVerticalAlignment.Top => 1, _ => 0 });
        internal static Bounds2D Bounds(string text, double charWidth, double height, (double fx, double fy) f, Point3D anchor)
        {
            double w = Simplify(text).Length * charWidth * CharWidth;
            double x = anchor.X - f.fx * w, y = anchor.Y - f.fy * height;
            return new Bounds2D(new Point2D(x, y), new Point2D(x + w, y + height));
        }
        internal static string Simplify(string text)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '{' || c == '}') continue;
                if (c == '\\' && i + 1 < text.Length)
                {
                    char k = text[i + 1];
                    if (k == 'P') { sb.Append("\r\n"); i++; continue; }
                    if (k == '\\' || k == '{' || k == '}') { sb.Append(k); i++; continue; }
                    if ("LlOoKk".IndexOf(k) >= 0) { i++; continue; }
                    int end = text.IndexOf(';', i);
                    if (end > 0) { i = end; continue; }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>A placed block, scaled and rotated.</summary>
    public class DxfInsert : DxfEntity
    {
        public DxfBlock? Block { get; set; }
        public Point3D InsertionPoint { get; set; }
        public Vector3D ScaleFactor { get; set; } = new(1, 1, 1);
        public double Rotation { get; set; }
        public DxfInsert() { }
        public DxfInsert(DxfBlock block) { Block = block; }
        public DxfInsert(DxfBlock block, Point3D position) : this(block) { InsertionPoint = position; }
        public override string EntityType => "INSERT";
        public Matrix4D BlockTransform => Transformation4D.Translation(InsertionPoint.X, InsertionPoint.Y, InsertionPoint.Z) * Transformation4D.RotateZ(Rotation)
            * new Matrix4D(ScaleFactor.X, 0, 0, 0, 0, ScaleFactor.Y, 0, 0, 0, 0, ScaleFactor.Z, 0, 0, 0, 0, 1)
            * Transformation4D.Translation(-(Block?.BasePoint.X ?? 0), -(Block?.BasePoint.Y ?? 0), -(Block?.BasePoint.Z ?? 0));
        internal override IEnumerable<Point3D> GetPoints()
        {
            if (Block is null) return [InsertionPoint];
            var m = BlockTransform;
            return Block.Entities.Where(e => e.Visible).SelectMany(e => e.GetPoints()).Select(m.Transform).DefaultIfEmpty(InsertionPoint).ToList();
        }
        /// <summary>
        /// Points are ignored, so TransformMe leaves an insert where it is in this stub; WW.Cad
        /// moves the insertion point and adjusts scale and rotation. Move does part of that, moving
        /// the point and multiplying ScaleFactor by the transform's scale without changing
        /// Rotation.
        /// </summary>
        internal override void SetPoints(IList<Point3D> p) { }
        public new void TransformMeInsert(Matrix4D m) { }
        internal void Move(Matrix4D m)
        {
            InsertionPoint = m.Transform(InsertionPoint);
            double s = m.Scale;
            ScaleFactor = ScaleFactor * s;
        }
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            if (Block is null) return;
            var t = m * BlockTransform;
            foreach (var e in Block.Entities.Where(e => e.Visible && (e.Layer?.Enabled ?? true)))
                e.Draw(new ColorSink(s, ResolveColor(EntityColor.CreateFromRgb(0))), t, model);
        }
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfInsert(c.MapBlock(Block)!, InsertionPoint) { ScaleFactor = ScaleFactor, Rotation = Rotation };

        private sealed class ColorSink(IPrimitiveSink inner, EntityColor byBlock) : IPrimitiveSink
        {
            public void Line(Point3D a, Point3D b, EntityColor color) => inner.Line(a, b, color.ColorType == ColorType.ByBlock ? byBlock : color);
            public void Text(string text, Point3D p, double h, double r, EntityColor color) => inner.Text(text, p, h, r, color.ColorType == ColorType.ByBlock ? byBlock : color);
        }
    }

    /// <summary>Dimensions draw their lines and their measured (or given) text.</summary>
    public abstract class DxfDimension : DxfEntity
    {
        public DxfDimensionStyle DimensionStyle { get; set; }
        public DxfDimensionStyleOverrides DimensionStyleOverrides { get; } = new();
        public DxfBlock? Block { get; set; }
        public string Text { get; set; } = "";
        public Point3D TextMiddlePoint { get; set; }
        public bool UseTextMiddlePoint { get; set; }
        public double TextRotation { get; set; }
        public Vector3D HorizontalDirection { get; set; } = Vector3D.XAxis;
        public double ObliqueAngle { get; set; }
        public bool IsAnnotative { get; set; }
        public Point3D DimensionLineLocation { get; set; }
        public Point3D ExtensionLine1StartPoint { get; set; }
        public Point3D ExtensionLine2StartPoint { get; set; }
        protected DxfDimension(DxfDimensionStyle style) { DimensionStyle = style; DimensionStyleOverrides.CopyFrom(style); }
        public abstract double Measurement { get; }

        public DxfDimensionStyleOverrides GetEffectiveDimensionStyle() => DimensionStyleOverrides;

        /// <summary>
        /// Always at most four decimals with trailing zeros trimmed, whatever the style's decimal
        /// places, prefix or suffix; WW.Cad formats by those settings. Example: Measurement 12.34,
        /// ScaleFactor 2, Rounding 0.5 gives 24.68, rounded to 49 halves, so "24.5".
        /// </summary>
        public string GetLinearMeasurementText(DxfDimensionStyleOverrides style)
        {
            double v = Measurement * style.ScaleFactor;
            if (style.Rounding > 0) v = System.Math.Round(v / style.Rounding) * style.Rounding;
            return v.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);
        }

        protected string DisplayText
        {
            get
            {
                var m = GetLinearMeasurementText(GetEffectiveDimensionStyle());
                if (string.IsNullOrEmpty(Text) || Text == "<>") return m;
                return TextMetrics.Simplify(Text.Replace("<>", m));
            }
        }

        internal override IEnumerable<Point3D> GetPoints() => [DimensionLineLocation, ExtensionLine1StartPoint, ExtensionLine2StartPoint, TextMiddlePoint];
        internal override void SetPoints(IList<Point3D> p) { DimensionLineLocation = p[0]; ExtensionLine1StartPoint = p[1]; ExtensionLine2StartPoint = p[2]; TextMiddlePoint = p[3]; }
        protected T CopyInto<T>(T d) where T : DxfDimension
        {
            d.DimensionStyleOverrides.CopyFrom(DimensionStyleOverrides);
            d.Text = Text; d.TextMiddlePoint = TextMiddlePoint; d.UseTextMiddlePoint = UseTextMiddlePoint; d.TextRotation = TextRotation;
            d.HorizontalDirection = HorizontalDirection; d.ObliqueAngle = ObliqueAngle; d.IsAnnotative = IsAnnotative;
            d.DimensionLineLocation = DimensionLineLocation; d.ExtensionLine1StartPoint = ExtensionLine1StartPoint; d.ExtensionLine2StartPoint = ExtensionLine2StartPoint;
            return d;
        }

        /// <summary>
        /// Draws the two extension lines and the dimension line with the text above its middle, but
        /// no arrowheads or ticks, and Block is never used; WW.Cad draws arrowheads as the
        /// dimension style sets them. Each extension line runs from its start point along the
        /// normal n by the signed distance of DimensionLineLocation.
        /// </summary>
        protected void DrawLinear(IPrimitiveSink s, Matrix4D m, Vector3D dir)
        {
            Point3D p1 = ExtensionLine1StartPoint, p2 = ExtensionLine2StartPoint, d = DimensionLineLocation;
            var n = new Vector3D(-dir.Y, dir.X, 0);
            double off1 = (d - p1).X * n.X + (d - p1).Y * n.Y, off2 = (d - p2).X * n.X + (d - p2).Y * n.Y;
            Point3D a = p1 + n * off1, b = p2 + n * off2;
            s.Line(m.Transform(p1), m.Transform(a), Color);
            s.Line(m.Transform(p2), m.Transform(b), Color);
            s.Line(m.Transform(a), m.Transform(b), Color);
            var h = GetEffectiveDimensionStyle().TextHeight;
            var mid = UseTextMiddlePoint ? TextMiddlePoint : new Point3D((a.X + b.X) / 2, (a.Y + b.Y) / 2, 0) + n * h;
            var text = DisplayText;
            s.Text(text, m.Transform(mid + new Vector3D(-text.Length * h * TextMetrics.CharWidth / 2, -h / 2, 0)), h * m.Scale, System.Math.Atan2(dir.Y, dir.X), Color);
        }

        public class Linear : DxfDimension
        {
            public double Rotation { get; set; }
            public Linear(DxfDimensionStyle style) : base(style) { }
            public override string EntityType => "DIMENSION";
            private Vector3D Direction => Vector3D.FromAngle(Rotation);
            public override double Measurement { get { var v = ExtensionLine2StartPoint - ExtensionLine1StartPoint; return System.Math.Abs(v.X * Direction.X + v.Y * Direction.Y); } }
            internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model) => DrawLinear(s, m, Direction);
            protected override DxfEntity CreateCopy(CloneContext c) => CopyInto(new Linear(c.TargetModel.DimensionStyles[DimensionStyle.Name] ?? DimensionStyle) { Rotation = Rotation });
        }

        public class Aligned : DxfDimension
        {
            public Aligned(DxfDimensionStyle style) : base(style) { }
            public override string EntityType => "DIMENSION";
            public override double Measurement => (ExtensionLine2StartPoint - ExtensionLine1StartPoint).GetLength();
            internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
            {
                var v = ExtensionLine2StartPoint - ExtensionLine1StartPoint;
                DrawLinear(s, m, v.GetLength() > 0 ? v / v.GetLength() : Vector3D.XAxis);
            }
            protected override DxfEntity CreateCopy(CloneContext c) => CopyInto(new Aligned(c.TargetModel.DimensionStyles[DimensionStyle.Name] ?? DimensionStyle));
        }

        public class Diametric : DxfDimension
        {
            public Point3D ArcLineIntersectionPoint1 { get => ExtensionLine1StartPoint; set => ExtensionLine1StartPoint = value; }
            public Point3D ArcLineIntersectionPoint2 { get => ExtensionLine2StartPoint; set => ExtensionLine2StartPoint = value; }
            public double LeaderLength { get; set; }
            public Diametric(DxfDimensionStyle style) : base(style) { }
            public override string EntityType => "DIMENSION";
            public override double Measurement => (ExtensionLine2StartPoint - ExtensionLine1StartPoint).GetLength();
            internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
            {
                s.Line(m.Transform(ExtensionLine1StartPoint), m.Transform(ExtensionLine2StartPoint), Color);
                var h = GetEffectiveDimensionStyle().TextHeight;
                s.Text("%%c" + DisplayText, m.Transform(UseTextMiddlePoint ? TextMiddlePoint : ExtensionLine2StartPoint), h * m.Scale, 0, Color);
            }
            protected override DxfEntity CreateCopy(CloneContext c) => CopyInto(new Diametric(c.TargetModel.DimensionStyles[DimensionStyle.Name] ?? DimensionStyle));
        }
    }

    /// <summary>A paper-space window onto model space.</summary>
    public class DxfViewport : DxfEntity
    {
        public Point3D Center { get; set; }
        public Size2D Size { get; set; }
        public Point2D ViewCenter { get; set; }
        public double ViewHeight { get; set; } = 1;
        public Point3D Target { get; set; }
        public bool PaperSpace { get; set; } = true;
        public List<DxfLayer> FrozenLayers { get; } = new();
        public override string EntityType => "VIEWPORT";
        /// <summary>Model space into paper space.</summary>
        public Matrix4D ModelToPaper
        {
            get
            {
                double s = ViewHeight > 0 ? Size.Y / ViewHeight : 1;
                return Transformation4D.Translation(Center.X, Center.Y, 0) * Transformation4D.Scaling(s) * Transformation4D.Translation(-ViewCenter.X - Target.X, -ViewCenter.Y - Target.Y, 0);
            }
        }
        internal override IEnumerable<Point3D> GetPoints() => [Center + new Vector3D(-Size.X / 2, -Size.Y / 2, 0), Center + new Vector3D(Size.X / 2, Size.Y / 2, 0)];
        internal override void SetPoints(IList<Point3D> p) { Center = new((p[0].X + p[1].X) / 2, (p[0].Y + p[1].Y) / 2, 0); }
        /// <summary>
        /// Model entities are not clipped to the viewport rectangle here, so geometry outside it is
        /// still drawn; WW.Cad clips to the viewport. Scale is Size.Y / ViewHeight, e.g. a viewport
        /// 100 high showing 50 model units draws at 2.
        /// </summary>
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            var t = m * ModelToPaper;
            foreach (var e in model.Entities.Where(e => e.Visible && (e.Layer is null || (e.Layer.Enabled && !FrozenLayers.Contains(e.Layer)))))
                e.Draw(s, t, model);
        }
        protected override DxfEntity CreateCopy(CloneContext c) { var v = new DxfViewport { Center = Center, Size = Size, ViewCenter = ViewCenter, ViewHeight = ViewHeight, Target = Target, PaperSpace = PaperSpace }; v.FrozenLayers.AddRange(FrozenLayers.Select(l => c.MapLayer(l)!)); return v; }
    }

    public class DxfValueFormat
    {
        public class String : DxfValueFormat { }
    }

    public class DxfTableCellContent { public DxfValueFormat Format { get; set; } = new DxfValueFormat.String(); public string Value { get; set; } = ""; }
    public class DxfTableCellContentCollection : List<DxfTableCellContent>
    {
        public void Add(DxfValueFormat format, object value) => Add(new DxfTableCellContent { Format = format, Value = value?.ToString() ?? "" });
    }
    public class DxfTableCell { public DxfTableCellContentCollection Contents { get; } = new(); }
    public class DxfTableRow { public double Height { get; set; } = 0.4; public List<DxfTableCell> Cells { get; } = new(); }
    public class DxfTableColumn { public double Width { get; set; } = 1.5; }
    public class DxfTableCellRange
    {
        public int TopRow, LeftColumn, BottomRow, RightColumn;
        public DxfTableCellRange(int topRow, int leftColumn, int bottomRow, int rightColumn) { TopRow = topRow; LeftColumn = leftColumn; BottomRow = bottomRow; RightColumn = rightColumn; }
    }

    /// <summary>A grid of text cells drawn from its top-left insertion point.</summary>
    public class DxfTable : DxfEntity
    {
        public DxfTableStyle TableStyle { get; set; }
        public Point3D InsertionPoint { get; set; }
        public List<DxfTableRow> Rows { get; } = new();
        public List<DxfTableColumn> Columns { get; } = new();
        public List<DxfTableCellRange> MergedCellRanges { get; } = new();
        public DxfTable(DxfTableStyle style) { TableStyle = style; }
        public int RowCount
        {
            get => Rows.Count;
            set { while (Rows.Count < value) { var r = new DxfTableRow(); for (int i = 0; i < Columns.Count; i++) r.Cells.Add(new()); Rows.Add(r); } if (Rows.Count > value) Rows.RemoveRange(value, Rows.Count - value); }
        }
        public int ColumnCount
        {
            get => Columns.Count;
            set { while (Columns.Count < value) { Columns.Add(new()); foreach (var r in Rows) r.Cells.Add(new()); } }
        }
        public override string EntityType => "ACAD_TABLE";
        private double Width => Columns.Sum(c => c.Width);
        private double Height => Rows.Sum(r => r.Height);
        internal override IEnumerable<Point3D> GetPoints() => [InsertionPoint, InsertionPoint + new Vector3D(Width, -Height, 0)];
        internal override void SetPoints(IList<Point3D> p) => InsertionPoint = p[0];
        /// <summary>
        /// Only the horizontal row rules are drawn, with no column lines, merged ranges or per-cell
        /// styles, and every cell uses the data cell text height; WW.Cad draws the full grid and
        /// merges cells.
        /// </summary>
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model)
        {
            double y = InsertionPoint.Y, h = TableStyle.DataCellStyle.TextHeight;
            foreach (var row in Rows)
            {
                double x = InsertionPoint.X;
                s.Line(m.Transform(new Point3D(x, y, 0)), m.Transform(new Point3D(x + Width, y, 0)), Color);
                for (int c = 0; c < row.Cells.Count && c < Columns.Count; c++)
                {
                    var text = string.Join(" ", row.Cells[c].Contents.Select(t => t.Value));
                    if (text.Length > 0) s.Text(text, m.Transform(new Point3D(x + h * 0.3, y - row.Height / 2 - h / 2, 0)), h * m.Scale, 0, Color);
                    x += Columns[c].Width;
                }
                y -= row.Height;
            }
            s.Line(m.Transform(new Point3D(InsertionPoint.X, y, 0)), m.Transform(new Point3D(InsertionPoint.X + Width, y, 0)), Color);
        }
        /// <summary>
        /// Copies here keep the same row and column objects as the source, so a cell edited in one
        /// table shows in the other, and take the target model's default table style rather than a
        /// mapped one.
        /// </summary>
        protected override DxfEntity CreateCopy(CloneContext c) { var t = new DxfTable(c.TargetModel.DefaultTableStyle) { InsertionPoint = InsertionPoint }; t.Columns.AddRange(Columns); t.Rows.AddRange(Rows); return t; }
    }

    public class DxfMLeader : DxfEntity
    {
        public MLeaderContent Content { get; set; } = new();
        private ContentText? Text => Content.Content as ContentText;
        public DxfTextStyle? TextStyle { get; set; }
        public Point3D Position { get; set; }
        public override string EntityType => "MULTILEADER";
        internal override IEnumerable<Point3D> GetPoints() => [Position];
        internal override void SetPoints(IList<Point3D> p) => Position = p[0];
        /// <summary>
        /// Only the text is drawn, at a fixed height of 0.18 scaled by the transform, with no
        /// leader lines or arrowhead and TextStyle unused; WW.Cad draws the leaders as well.
        /// </summary>
        internal override void Draw(IPrimitiveSink s, Matrix4D m, DxfModel model) { if (Text is not null) s.Text(TextMetrics.Simplify(Text.Text), m.Transform(Position), 0.18 * m.Scale, 0, Color); }
        protected override DxfEntity CreateCopy(CloneContext c) => new DxfMLeader { Content = new MLeaderContent { Content = Content.Content }, TextStyle = c.MapTextStyle(TextStyle), Position = Position };
    }
}
