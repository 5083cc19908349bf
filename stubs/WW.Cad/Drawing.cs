// Stand-in for WW.Cad's rendering side (WW.Cad.Drawing, WW.Drawing): bounds of a model, paper
// sizes, plot styles, and the font-loader contract.
using System.Drawing.Printing;
using WW.Math;
using WW.Cad.Model;
using WW.Cad.Model.Entities;

namespace WW.Drawing
{
    public class FileInfo
    {
        public string FileName { get; set; }
        public long Length { get; set; }
        public DateTime LastWriteTime { get; set; }
        public FileInfo(string fileName) { FileName = fileName; }
    }

    /// <summary>Where the renderer asks for font files.</summary>
    public interface IFontFileLoader
    {
        bool OpenFontFileStream(string filename, out Stream stream, out string? foundLocation);
        bool Exists(string filename, out string? foundLocation);
        FileInfo? GetFileInfo(string filename);
        bool IsGlobal { get; }
    }
}

namespace WW.Cad.Drawing
{
    public class DrawContext { public DxfModel? Model { get; init; } }

    public interface IPlotPropertyOwner { EntityColor GetEntityColor(DrawContext context); }

    public interface IPlotStyle { EntityColor? OverrideColor { get; } }

    public class DefaultPlotStyle : IPlotStyle
    {
        public DefaultPlotStyle(IPlotPropertyOwner owner, DrawContext context) { }
        public EntityColor? OverrideColor => null;
    }

    public class OverrideColorPlotStyle : IPlotStyle
    {
        private readonly Color color;
        public OverrideColorPlotStyle(Color color, IPlotPropertyOwner owner, DrawContext context) { this.color = color; }
        public EntityColor? OverrideColor => color;
    }

    public delegate IPlotStyle PlotStyleManagerDelegate(IPlotPropertyOwner owner, DrawContext context);

    /// <summary>Settings for drawing a model; the stand-in uses the plot-style hook and the back colour.</summary>
    public class GraphicsConfig : ICloneable
    {
        /// <summary>
        /// Both presets are default-constructed and identical in this stub; in WW.Cad each carries
        /// its own settings, such as a white background.
        /// </summary>
        public static readonly GraphicsConfig AcadLikeWithWhiteBackground = new();
        public static readonly GraphicsConfig WhiteBackgroundCorrectForBackColor = new();
        public bool TryDrawingTextAsText { get; set; }
        public bool DisplayLineTypeElementShapes { get; set; }
        public int NoOfArcLineSegments { get; set; } = 36;
        public int NoOfSplineLineSegments { get; set; } = 36;
        public double NodeSize { get; set; }
        public PlotStyleManagerDelegate? PlotStyleManager { get; set; }
        public object Clone() => MemberwiseClone();
    }

    public static class PaperSizes
    {
        /// <summary>Sizes in hundredths of an inch, rotated kinds with width and height swapped.</summary>
        public static PaperSize GetPaperSize(PaperKind kind) => kind switch
        {
            PaperKind.Letter => new PaperSize("Letter", 850, 1100),
            PaperKind.LetterRotated => new PaperSize("Letter Rotated", 1100, 850),
            PaperKind.Ledger => new PaperSize("Ledger", 1700, 1100),
            PaperKind.Tabloid => new PaperSize("Tabloid", 1100, 1700),
            _ => new PaperSize(kind.ToString(), 850, 1100),
        };
    }

    /// <summary>Collects the extents of entities, through a transform.</summary>
    public class BoundsCalculator
    {
        public Bounds3D Bounds { get; } = new();
        public void GetBounds(DxfModel model) => GetBounds(model, Matrix4D.Identity);
        public void GetBounds(DxfModel model, Matrix4D transform) => GetBounds(model, model.Entities, transform);
        public void GetBounds(DxfModel model, IEnumerable<DxfEntity> entities) => GetBounds(model, entities, Matrix4D.Identity);
        public void GetBounds(DxfModel model, IEnumerable<DxfEntity> entities, Matrix4D transform)
        {
            foreach (var e in entities.Where(e => e.Visible && (e.Layer?.Enabled ?? true)))
                foreach (var p in e.GetPoints()) Bounds.Update(transform.Transform(p));
        }
    }
}

namespace WW.Cad.Model
{
    public static class DxfUtil
    {
        /// <summary>The uniform scale that fits the box from1-from2 into to1-to2, moving fromOrigin onto toOrigin.</summary>
        public static Matrix4D GetScaleTransform(Point3D from1, Point3D from2, Point3D fromOrigin, Point3D to1, Point3D to2, Point3D toOrigin, out double scaleFactor)
        {
            double fx = System.Math.Abs(from2.X - from1.X), fy = System.Math.Abs(from2.Y - from1.Y);
            double tx = System.Math.Abs(to2.X - to1.X), ty = System.Math.Abs(to2.Y - to1.Y);
            double sx = fx > 0 ? tx / fx : double.PositiveInfinity, sy = fy > 0 ? ty / fy : double.PositiveInfinity;
            scaleFactor = System.Math.Min(sx, sy);
            if (double.IsInfinity(scaleFactor)) scaleFactor = 1;
            return Transformation4D.Translation(toOrigin.X, toOrigin.Y, toOrigin.Z) * Transformation4D.Scaling(scaleFactor)
                * Transformation4D.Translation(-fromOrigin.X, -fromOrigin.Y, -fromOrigin.Z);
        }
    }
}
