// Stand-in for VectSharp's core types (VectSharp): colours, brushes, dashes, points, fonts,
// formatted text and the page that a plot renders to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace VectSharp
{
    public struct Colour
    {
        public double R, G, B, A;
        public static Colour FromRgb(int r, int g, int b) => new() { R = r / 255.0, G = g / 255.0, B = b / 255.0, A = 1 };
        public static Colour FromRgba(int r, int g, int b, double a) => new() { R = r / 255.0, G = g / 255.0, B = b / 255.0, A = a };
        /// <summary>
        /// includeAlpha is ignored in this stub and the result is always #rrggbb; VectSharp appends
        /// the alpha channel as a fourth hex pair when it is true.
        /// </summary>
        public string ToCSSString(bool includeAlpha) =>
            $"#{(int)Math.Round(R * 255):x2}{(int)Math.Round(G * 255):x2}{(int)Math.Round(B * 255):x2}";
    }

    public abstract class Brush { }

    public class SolidColourBrush : Brush
    {
        public SolidColourBrush(Colour colour) { Colour = colour; }
        public Colour Colour { get; }
    }

    public class LineDash
    {
        public LineDash(double unitsOn, double unitsOff, double phase) { UnitsOn = unitsOn; UnitsOff = unitsOff; Phase = phase; }
        public double UnitsOn { get; }
        public double UnitsOff { get; }
        public double Phase { get; }
        public static readonly LineDash SolidLine = new(0, 0, 0);
    }

    /// <summary>A point; it is also the two-element list [X, Y] that plot elements take.</summary>
    public readonly struct Point : IReadOnlyList<double>
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public double this[int index] => index switch { 0 => X, 1 => Y, _ => throw new ArgumentOutOfRangeException(nameof(index)) };
        public int Count => 2;
        public IEnumerator<double> GetEnumerator() { yield return X; yield return Y; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public static explicit operator double[](Point p) => [p.X, p.Y];
        public override string ToString() => $"{X.ToString(CultureInfo.InvariantCulture)}, {Y.ToString(CultureInfo.InvariantCulture)}";
    }

    public class FontFamily
    {
        private FontFamily(string familyName, string fileName) { FamilyName = familyName; FileName = fileName; }
        public string FamilyName { get; }
        public string FileName { get; }

        /// <summary>A family from a font file (named after the file) or, when no such file exists, by name.</summary>
        public static FontFamily ResolveFontFamily(string fontFileOrName)
        {
            bool isFile = File.Exists(fontFileOrName);
            string name = Path.GetExtension(fontFileOrName) is ".ttf" or ".otf" ? Path.GetFileNameWithoutExtension(fontFileOrName) : fontFileOrName;
            return new FontFamily(name, isFile ? Path.GetFullPath(fontFileOrName) : null);
        }
    }

    public class Font
    {
        public Font(FontFamily fontFamily, double fontSize) { FontFamily = fontFamily; FontSize = fontSize; }
        public FontFamily FontFamily { get; }
        public double FontSize { get; }
        public bool EnableKerning { get; set; }
        /// <summary>Approximate advance width of text (average sans-serif glyph of 0.55 em).</summary>
        public double MeasureWidth(string text) => (text?.Length ?? 0) * FontSize * 0.55;
    }

    public enum Script { Normal, Superscript, Subscript }
    public enum TextBaselines { Top, Middle, Bottom, Baseline }
    public enum TextAnchors { Left, Center, Right }

    public class FormattedText
    {
        public FormattedText(string text, Font font, Script script, Brush brush)
        {
            Text = text; Font = font; Script = script; Brush = brush;
        }
        public string Text { get; }
        public Font Font { get; }
        public Script Script { get; }
        public Brush Brush { get; }
    }

    /// <summary>A rendered drawing: its size and SVG elements in page coordinates.</summary>
    public class Page
    {
        public Page(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
        internal List<XElement> Elements { get; } = new();
    }
}
