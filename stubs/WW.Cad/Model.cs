// Stand-in for WW.Cad's drawing model (WW.Cad.Model and its tables, objects and entities): the
// model is held in memory; the IO classes write and read it as DXF text.
using WW.Math;
using WW.Cad.Model;
using WW.Cad.Base;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;

namespace WW
{
    /// <summary>The library's own licence call: stored, never checked.</summary>
    public static class WWLicense
    {
        public static string? License { get; private set; }
        public static void SetLicense(string license) => License = license;
    }
}

namespace WW.Collections.Generic
{
    public static class EnumerableExtensions
    {
        public static T? FirstOfType<T>(this IEnumerable<object> items) where T : class => items.OfType<T>().FirstOrDefault();
    }
}

namespace WW.Cad.Base
{
    public enum ReferenceResolutionType { StandardReferences }

    /// <summary>Copies objects from one model into another; blocks and styles met on the way are
    /// taken by name from the target or added to it.</summary>
    public class CloneContext
    {
        public DxfModel SourceModel { get; }
        public DxfModel TargetModel { get; }
        public CloneContext(DxfModel source, DxfModel target, ReferenceResolutionType type) { SourceModel = source; TargetModel = target; }
        /// <summary>
        /// Does nothing in this stub, because each block, layer, text style and line type is
        /// already matched by name or copied when its object is cloned. In the library this call is
        /// what resolves the references left open by the cloning steps.
        /// </summary>
        public void ResolveReferences() { }
        internal DxfBlock? MapBlock(DxfBlock? b)
        {
            if (b is null || ReferenceEquals(SourceModel, TargetModel)) return b;
            var found = TargetModel.Blocks.FirstOrDefault(x => x.Name == b.Name);
            if (found is not null) return found;
            var copy = (DxfBlock)b.Clone(this);
            TargetModel.Blocks.Add(copy);
            return copy;
        }
        internal DxfLayer? MapLayer(DxfLayer? l)
        {
            if (l is null || ReferenceEquals(SourceModel, TargetModel)) return l;
            if (TargetModel.Layers.Contains(l.Name)) return TargetModel.Layers[l.Name];
            var copy = new DxfLayer(l.Name) { Color = l.Color, Enabled = l.Enabled, Plottable = l.Plottable };
            TargetModel.Layers.Add(copy);
            return copy;
        }
        internal DxfTextStyle? MapTextStyle(DxfTextStyle? s)
        {
            if (s is null || ReferenceEquals(SourceModel, TargetModel)) return s;
            if (TargetModel.TextStyles.Contains(s.Name)) return TargetModel.TextStyles[s.Name];
            var copy = new DxfTextStyle(s.Name, s.FontFilename);
            TargetModel.TextStyles.Add(copy);
            return copy;
        }
        internal DxfLineType? MapLineType(DxfLineType? s)
        {
            if (s is null || ReferenceEquals(SourceModel, TargetModel)) return s;
            if (TargetModel.LineTypes.Contains(s.Name)) return TargetModel.LineTypes[s.Name];
            var copy = new DxfLineType(s.Name, s.Elements.ToArray());
            TargetModel.LineTypes.Add(copy);
            return copy;
        }
    }
}

namespace WW.Cad.Model
{
    public enum DxfVersion { AutoCad2018 }
    public enum ColorType { ByLayer, ByBlock, ByColor, ByColorIndex, None }
    public enum PointDisplayMode { Marker, None, Point }

    public struct Color
    {
        public ColorType ColorType;
        public int Rgb;
        public static readonly Color Default = new() { ColorType = ColorType.ByColor, Rgb = 0 };
        public static Color CreateFromRgb(byte r, byte g, byte b) => new() { ColorType = ColorType.ByColor, Rgb = (r << 16) | (g << 8) | b };
        public static Color CreateFromRgb(int rgb) => new() { ColorType = ColorType.ByColor, Rgb = rgb & 0xFFFFFF };
        public byte R => (byte)(Rgb >> 16);
        public byte G => (byte)(Rgb >> 8);
        public byte B => (byte)Rgb;
    }

    public struct EntityColor
    {
        public ColorType ColorType;
        public int Rgb;
        public static readonly EntityColor ByLayer = new() { ColorType = ColorType.ByLayer };
        public static readonly EntityColor ByBlock = new() { ColorType = ColorType.ByBlock };
        public static EntityColor CreateFromRgb(byte r, byte g, byte b) => new() { ColorType = ColorType.ByColor, Rgb = (r << 16) | (g << 8) | b };
        public static EntityColor CreateFromRgb(int rgb) => new() { ColorType = ColorType.ByColor, Rgb = rgb & 0xFFFFFF };
        public static implicit operator EntityColor(Color c) => new() { ColorType = c.ColorType, Rgb = c.Rgb };
        public static implicit operator Color(EntityColor c) => new() { ColorType = c.ColorType, Rgb = c.Rgb };
        public Color ToColor() => new() { ColorType = ColorType.ByColor, Rgb = Rgb };
    }

    public class DxfMessage { public string Text { get; set; } = ""; public override string ToString() => Text; }
    public class DxfMessageCollection : List<DxfMessage> { }

    public class DxfHeader
    {
        public DxfTextStyle CurrentTextStyle { get; set; } = null!;
        public double TextHeightDefault { get; set; } = 0.2;
        public bool ShowModelSpace { get; set; } = true;
        public bool DisplayLineWeight { get; set; }
        public int NumberOfSplineSegments { get; set; }
        public PointDisplayMode PointDisplayMode { get; set; }
    }

    public class DxfSummaryInfo { public string Author { get; set; } = ""; }

    public class DxfNamedCollection<T> : List<T> where T : class, INamed
    {
        public bool Contains(string name) => this.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        public T this[string name] => this.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))!;
        public bool Remove(string name) { var t = this[name]; return t is not null && Remove(t); }
        public bool TryGetValue(string name, out T value) { value = this[name]; return value is not null; }
    }

    public interface INamed { string Name { get; } }

    public class DxfVPortCollection : List<DxfVPort>
    {
        public DxfVPort? GetActiveVPort() => this.FirstOrDefault();
    }

    /// <summary>The whole drawing: tables, blocks, model-space entities and paper-space layouts.</summary>
    public class DxfModel
    {
        public DxfHeader Header { get; } = new();
        public DxfSummaryInfo SummaryInfo { get; } = new();
        public DxfNamedCollection<DxfLayer> Layers { get; } = new();
        public DxfNamedCollection<DxfLineType> LineTypes { get; } = new();
        public DxfNamedCollection<DxfTextStyle> TextStyles { get; } = new();
        public DxfNamedCollection<DxfDimensionStyle> DimensionStyles { get; } = new();
        public DxfNamedCollection<DxfMLineStyle> MLineStyles { get; } = new();
        public DxfBlockCollection Blocks { get; } = new();
        public DxfBlockCollection AnonymousBlocks { get; } = new();
        public DxfNamedCollection<DxfLayout> Layouts { get; } = new();
        public DxfVPortCollection VPorts { get; } = new();
        public DxfEntityCollection Entities { get; } = new();
        public DxfTableStyle DefaultTableStyle { get; } = new();
        public DxfTextStyle DefaultTextStyle { get; }
        public DxfDimensionStyle CurrentDimensionStyle { get; set; }
        public DxfLayout? ActiveLayout { get; set; }
        public DxfVersion Version { get; }

        public DxfModel() : this(DxfVersion.AutoCad2018) { }
        public DxfModel(DxfVersion version)
        {
            Version = version;
            DefaultTextStyle = new DxfTextStyle("Standard", "txt.shx");
            TextStyles.Add(DefaultTextStyle);
            Header.CurrentTextStyle = DefaultTextStyle;
            Layers.Add(new DxfLayer("0"));
            LineTypes.Add(new DxfLineType("Continuous"));
            CurrentDimensionStyle = new DxfDimensionStyle(this, "Standard");
            DimensionStyles.Add(CurrentDimensionStyle);
            VPorts.Add(new DxfVPort("*Active"));
        }

        /// <summary>Handles are not kept by the stand-in; writing numbers the objects itself.</summary>
        public void SetHandles() { }

        public void Zoom(Bounds3D bounds)
        {
            var v = VPorts.GetActiveVPort();
            if (v is null || bounds is null || !bounds.Initialized) return;
            v.Center = new Point2D(bounds.Center.X, bounds.Center.Y);
            v.Height = System.Math.Max(bounds.Delta.Y, bounds.Delta.X);
        }

        public void ZoomExtents()
        {
            var calc = new Drawing.BoundsCalculator();
            calc.GetBounds(this);
            Zoom(calc.Bounds);
        }
    }
}

namespace WW.Cad.Model.Tables
{
    using WW.Cad.Model;

    public class DxfLayer : INamed
    {
        public string Name { get; set; }
        public Color Color { get; set; } = Color.CreateFromRgb(0);
        public bool Enabled { get; set; } = true;
        public bool Plottable { get; set; } = true;
        public bool Frozen { get; set; }
        public DxfLineType? LineType { get; set; }
        public DxfLayer(string name) { Name = name; }
        public DxfLayer(string name, Color color) { Name = name; Color = color; }
    }

    public class DxfLineType : INamed
    {
        public string Name { get; set; }
        public List<double> Elements { get; } = new();
        public string Description { get; set; } = "";
        public DxfLineType(string name, params double[] elements) { Name = name; Elements.AddRange(elements); }
    }

    public class DxfTextStyle : INamed
    {
        public string Name { get; set; }
        public string FontFilename { get; set; }
        public double FixedHeight { get; set; }
        public double WidthFactor { get; set; } = 1;
        public DxfTextStyle(string name, string fontFilename) { Name = name; FontFilename = fontFilename; }
        public object Clone(CloneContext context) => new DxfTextStyle(Name, FontFilename) { FixedHeight = FixedHeight, WidthFactor = WidthFactor };
    }

    public enum FractionFormat { Undefined, Fraction, Horizontal, Diagonal, NotStacked }
    public enum LinearUnitFormat { Decimal, Engineering, Architectural, Fractional, Scientific, WindowsDesktop, FractionalStacked }
    public enum TextMovement { MoveDimensionLine, AddLeader, AllowFreeMove, KeepDimensionLineAndAddLeader = AddLeader }
    public enum ArrowsTextFitType { WithArrowsAndText, BestFit, MoveArrowsFirst, MoveTextFirst, MoveArrowsAndText, KeepTextInside }

    public class DxfDimensionStyleOverrides
    {
        public DxfTextStyle? TextStyle { get; set; }
        public double TextHeight { get; set; } = 0.18;
        public double ArrowSize { get; set; } = 0.18;
        public double ExtensionLineOffset { get; set; } = 0.0625;
        public double ExtensionLineExtension { get; set; } = 0.18;
        public double DimensionLineExtension { get; set; }
        public double DimensionLineGap { get; set; } = 0.09;
        public double DimensionLineIncrement { get; set; } = 0.38;
        public double Rounding { get; set; }
        public double ScaleFactor { get; set; } = 1;
        public int DecimalPlaces { get; set; } = 4;
        public FractionFormat FractionFormat { get; set; }
        public LinearUnitFormat LinearUnitFormat { get; set; }
        public TextMovement TextMovement { get; set; }
        public ArrowsTextFitType ArrowsTextFit { get; set; }
        internal void CopyFrom(DxfDimensionStyleOverrides o)
        {
            TextStyle = o.TextStyle; TextHeight = o.TextHeight; ArrowSize = o.ArrowSize; ExtensionLineOffset = o.ExtensionLineOffset;
            ExtensionLineExtension = o.ExtensionLineExtension; DimensionLineExtension = o.DimensionLineExtension; DimensionLineGap = o.DimensionLineGap;
            DimensionLineIncrement = o.DimensionLineIncrement; Rounding = o.Rounding; ScaleFactor = o.ScaleFactor; DecimalPlaces = o.DecimalPlaces;
            FractionFormat = o.FractionFormat; LinearUnitFormat = o.LinearUnitFormat; TextMovement = o.TextMovement; ArrowsTextFit = o.ArrowsTextFit;
        }
    }

    public class DxfDimensionStyle : DxfDimensionStyleOverrides, INamed
    {
        public string Name { get; set; }
        public DxfDimensionStyle(DxfModel model, string name) { Name = name; TextStyle = model.DefaultTextStyle; }
        private DxfDimensionStyle(string name) { Name = name; }
        public object Clone(CloneContext context)
        {
            var d = new DxfDimensionStyle(Name);
            d.CopyFrom(this);
            d.TextStyle = context.MapTextStyle(TextStyle);
            return d;
        }
    }

    public class DxfMLineStyle : INamed
    {
        public string Name { get; set; }
        public DxfMLineStyle(string name) { Name = name; }
        public object Clone(CloneContext context) => new DxfMLineStyle(Name);
    }

    public class DxfVPort : INamed
    {
        public string Name { get; set; }
        public Point2D Center { get; set; }
        public double Height { get; set; } = 1;
        public DxfVPort(string name) { Name = name; }
        /// <summary>Model to a view of the given size, centred on the view centre.</summary>
        public Matrix4D GetTransform(Size2D size, double rotation, bool flip)
        {
            // The rotation and flip arguments are ignored here. The stub only scales by the view
            // height over the viewport height and moves the viewport centre to the origin, while
            // the library's transform also applies the view rotation and can flip the view.
            double s = Height > 0 ? size.Y / Height : 1;
            return Transformation4D.Scaling(s) * Transformation4D.Translation(-Center.X, -Center.Y, 0);
        }
    }

    /// <summary>A named group of entities placed through inserts.</summary>
    public class DxfBlock : INamed
    {
        public string Name { get; set; }
        public Point3D BasePoint { get; set; }
        public DxfEntityCollection Entities { get; } = new();
        public DxfBlock(string name) { Name = name; }
        public object Clone(CloneContext context)
        {
            var b = new DxfBlock(Name) { BasePoint = BasePoint };
            foreach (var e in Entities) b.Entities.Add((DxfEntity)e.Clone(context));
            return b;
        }
        public override string ToString() => Name;
    }

    public class DxfBlockCollection : DxfNamedCollection<DxfBlock> { }
}

namespace WW.Cad.Model.Objects
{
    using WW.Cad.Model;

    public enum PlotRotation { NoRotation, None = NoRotation, QuarterCounterClockwise, Half, QuarterClockwise }
    public enum PlotPaperUnits { PlotInInches, PlotInMillimeters, PlotInPixels, Inches = PlotInInches, Millimeters = PlotInMillimeters, Pixels = PlotInPixels }
    [Flags] public enum PlotLayoutFlags { None = 0, PlotViewportBorders = 1, ShowPlotStyles = 2, PlotCentered = 4, PlotHidden = 8, UseStandardScale = 16, PlotPlotStyles = 32, ScaleLineweights = 64, PrintLineWeights = 128, DrawViewportsFirst = 512, ModelType = 1024 }
    [Flags] public enum LayoutOptions { None = 0, PaperSpaceLineTypeScaling = 1 }

    /// <summary>A paper-space sheet with its own entities and viewports.</summary>
    public class DxfLayout : INamed
    {
        public string Name { get; set; }
        public bool PaperSpace { get; set; } = true;
        public DxfEntityCollection Entities { get; } = new();
        public List<DxfViewport> Viewports { get; } = new();
        public Size2D PlotPaperSize { get; set; } = new(279.4, 215.9);
        public PlotPaperUnits PlotPaperUnits { get; set; } = PlotPaperUnits.Millimeters;
        public PlotRotation PlotRotation { get; set; }
        public PlotLayoutFlags PlotLayoutFlags { get; set; }
        public LayoutOptions Options { get; set; }
        public int TabOrder { get; set; }
        public double UnprintableMarginLeft { get; set; }
        public double UnprintableMarginRight { get; set; }
        public double UnprintableMarginTop { get; set; }
        public double UnprintableMarginBottom { get; set; }
        public DxfLayout(string name) { Name = name; }
        public DxfLayout() : this("Layout") { }

        /// <summary>The printable area of the sheet in paper units.</summary>
        public Bounds2D GetPlotAreaBounds()
        {
            bool rotated = PlotRotation is PlotRotation.QuarterClockwise or PlotRotation.QuarterCounterClockwise;
            double w = rotated ? PlotPaperSize.Y : PlotPaperSize.X, h = rotated ? PlotPaperSize.X : PlotPaperSize.Y;
            if (PlotPaperUnits == PlotPaperUnits.Inches) { }
            return new Bounds2D(new Point2D(0, 0), new Point2D(w - UnprintableMarginLeft - UnprintableMarginRight, h - UnprintableMarginTop - UnprintableMarginBottom));
        }
    }

    public enum CellAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public class DxfTableCellStyle
    {
        public double TextHeight { get; set; } = 0.18;
        public Tables.DxfTextStyle? TextStyle { get; set; }
        public CellAlignment CellAlignment { get; set; }
    }

    public class DxfTableStyle
    {
        public string Name { get; set; } = "Standard";
        public DxfTableCellStyle DataCellStyle { get; } = new();
        public DxfTableCellStyle HeaderCellStyle { get; } = new();
        public DxfTableCellStyle TableCellStyle { get; } = new();
        public DxfTableCellStyle TitleCellStyle { get; } = new();
    }
}

namespace WW.Cad.Model.Objects.MLeader
{
    public class ContentText { public string TextLabel { get; set; } = ""; public string Text { get => TextLabel; set => TextLabel = value; } public Tables.DxfTextStyle? TextStyle { get; set; } }
    public class MLeaderContent { public object? Content { get; set; } }
}
