// Stand-in for Telerik Reporting's drawing types (Telerik.Reporting.Drawing): units, points,
// sizes, margins, styles and style rules, as the suite's report classes set them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType { Inch, Point, Pixel, Cm, Mm, Pica }

    /// <summary>A length with its unit; all arithmetic is done in points.</summary>
    public struct Unit : IEquatable<Unit>
    {
        public Unit(double value, UnitType type) { Value = value; Type = type; }
        public double Value { get; }
        public UnitType Type { get; }
        public static readonly Unit Empty = new(0, UnitType.Inch);
        public bool IsEmpty => Value == 0;

        public static Unit Inch(double v) => new(v, UnitType.Inch);
        public static Unit Point(double v) => new(v, UnitType.Point);
        public static Unit Pixel(double v) => new(v, UnitType.Pixel);
        public static Unit Cm(double v) => new(v, UnitType.Cm);
        public static Unit Mm(double v) => new(v, UnitType.Mm);

        /// <summary>Length in PDF points (1/72 in); a pixel is 1/96 in.</summary>
        public double Points => Type switch
        {
            UnitType.Inch => Value * 72,
            UnitType.Pixel => Value * 72 / 96,
            UnitType.Cm => Value * 72 / 2.54,
            UnitType.Mm => Value * 72 / 25.4,
            UnitType.Pica => Value * 12,
            _ => Value,
        };

        public Unit To(UnitType type)
        {
            double one = new Unit(1, type).Points;
            return new Unit(Points / one, type);
        }

        public static Unit operator +(Unit a, Unit b) => new Unit(a.Points + b.To(a.Type).Points, UnitType.Point).To(a.Type);
        public static Unit operator -(Unit a, Unit b) => new Unit(a.Points - b.Points, UnitType.Point).To(a.Type);
        public static Unit operator *(Unit a, double f) => new(a.Value * f, a.Type);
        public static Unit operator /(Unit a, double f) => new(a.Value / f, a.Type);
        public static bool operator ==(Unit a, Unit b) => Math.Abs(a.Points - b.Points) < 1e-9;
        public static bool operator !=(Unit a, Unit b) => !(a == b);
        public static bool operator <(Unit a, Unit b) => a.Points < b.Points;
        public static bool operator >(Unit a, Unit b) => a.Points > b.Points;
        public bool Equals(Unit other) => this == other;
        public override bool Equals(object obj) => obj is Unit u && this == u;
        public override int GetHashCode() => Points.GetHashCode();

        public static Unit Parse(string text)
        {
            text = text.Trim();
            (string suffix, UnitType type)[] map = [("in", UnitType.Inch), ("pt", UnitType.Point), ("px", UnitType.Pixel), ("cm", UnitType.Cm), ("mm", UnitType.Mm), ("pc", UnitType.Pica)];
            foreach (var (suffix, type) in map)
            {
                if (text.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    return new Unit(double.Parse(text[..^suffix.Length], CultureInfo.InvariantCulture), type);
                }
            }
            return new Unit(double.Parse(text, CultureInfo.InvariantCulture), UnitType.Inch);
        }

        public override string ToString()
        {
            string suffix = Type switch { UnitType.Inch => "in", UnitType.Point => "pt", UnitType.Pixel => "px", UnitType.Cm => "cm", UnitType.Mm => "mm", _ => "pc" };
            return Value.ToString(CultureInfo.InvariantCulture) + suffix;
        }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y) { X = x; Y = y; }
        public Unit X { get; set; }
        public Unit Y { get; set; }
        public static readonly PointU Empty = new(Unit.Empty, Unit.Empty);
        public override string ToString() => $"{X}, {Y}";
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height) { Width = width; Height = height; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public static readonly SizeU Empty = new(Unit.Empty, Unit.Empty);
        public override string ToString() => $"{Width}, {Height}";
    }

    public class MarginsU
    {
        public MarginsU() { }
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    /// <summary>Padding of a style: four sides.</summary>
    public class Padding : MarginsU
    {
    }

    public enum HorizontalAlign { Left, Center, Right, Justify }
    public enum VerticalAlign { Top, Middle, Bottom }
    public enum BorderType { None, Solid, Dashed, Dotted, Double, Outset, Inset }
    public enum ImageSizeMode { AutoSize, Stretch, ScaleProportional, Center, Normal }

    /// <summary>A value per side, where an unset side falls back to Default.</summary>
    public class SideValues<T> where T : struct
    {
        private T? left, right, top, bottom;
        public T Default { get; set; }
        public T Left { get => left ?? Default; set => left = value; }
        public T Right { get => right ?? Default; set => right = value; }
        public T Top { get => top ?? Default; set => top = value; }
        public T Bottom { get => bottom ?? Default; set => bottom = value; }
        internal bool AnySet => left.HasValue || right.HasValue || top.HasValue || bottom.HasValue;
        internal void CopyFrom(SideValues<T> other)
        {
            Default = other.Default; left = other.left; right = other.right; top = other.top; bottom = other.bottom;
        }
    }

    public class BorderStyle : SideValues<BorderType> { }
    public class BorderWidth : SideValues<Unit>
    {
        public BorderWidth() { Default = Unit.Point(1); }
    }
    public class BorderColor : SideValues<System.Drawing.Color>
    {
        public BorderColor() { Default = System.Drawing.Color.Black; }
    }

    public class Font
    {
        public string Name { get; set; } = "Arial";
        public Unit Size { get; set; } = Unit.Point(10);
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }
    }

    public class Style
    {
        public Font Font { get; set; } = new Font();
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.Black;
        public System.Drawing.Color BackgroundColor { get; set; } = System.Drawing.Color.Transparent;
        public HorizontalAlign TextAlign { get; set; } = HorizontalAlign.Left;
        public VerticalAlign VerticalAlign { get; set; } = VerticalAlign.Top;
        public BorderStyle BorderStyle { get; set; } = new BorderStyle();
        public BorderWidth BorderWidth { get; set; } = new BorderWidth();
        public BorderColor BorderColor { get; set; } = new BorderColor();
        public Padding Padding { get; set; } = new Padding();
        public Unit LineWidth { get; set; } = Unit.Point(1);
        public bool Visible { get; set; } = true;
        /// <summary>
        /// Here this is a plain string, while Telerik's Style.BackgroundImage is an object holding
        /// the image data and its layout settings.
        /// </summary>
        public string BackgroundImage { get; set; }
    }

    public interface ISelector
    {
        bool Matches(ReportItemBase item);
    }

    /// <summary>Selects items of a report item type or a type derived from it.</summary>
    public class TypeSelector : ISelector
    {
        public TypeSelector() { }
        public TypeSelector(Type type) { Type = type; }
        public TypeSelector(Type type, string styleName) { Type = type; StyleName = styleName; }
        public Type Type { get; set; }
        public string StyleName { get; set; }
        public bool Matches(ReportItemBase item) =>
            Type != null && Type.IsInstanceOfType(item) && (string.IsNullOrEmpty(StyleName) || StyleName == item.StyleName);
    }

    /// <summary>Selects items by their StyleName.</summary>
    public class StyleSelector : ISelector
    {
        public StyleSelector() { }
        public StyleSelector(string styleName) { StyleName = styleName; }
        public string StyleName { get; set; }
        public bool Matches(ReportItemBase item) => StyleName == item.StyleName;
    }

    public class SelectorCollection : List<ISelector> { }

    public class StyleRule
    {
        public SelectorCollection Selectors { get; } = new SelectorCollection();
        /// <summary>The rule's style; padding set here applies to items it selects.</summary>
        public Style Style { get; } = new Style();
    }

    public class StyleSheet : List<StyleRule> { }
}

namespace Telerik.Reporting.Drawing.Shapes
{
    public enum LineDirection { NS, EW, NE, NW }

    public interface IShapeType { }

    public class LineShape : IShapeType
    {
        public LineShape() { }
        public LineShape(LineDirection direction) { Direction = direction; }
        public LineDirection Direction { get; set; }
    }

    public class EllipseShape : IShapeType { }
}
