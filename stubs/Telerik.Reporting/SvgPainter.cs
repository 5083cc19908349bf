// Part of the Telerik Reporting stand-in: draws the plain SVG that a picture box may hold (paths,
// lines, polylines, rectangles, circles, text, groups with translate/rotate/scale transforms)
// onto a PDF page through PDFsharp, scaled into the picture box.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Telerik.Reporting.Processing
{
    internal static class SvgPainter
    {
        private static double D(string s, double def = 0) =>
            double.TryParse(Regex.Match(s ?? "", @"-?[\d.]+(e-?\d+)?").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : def;

        internal static void Draw(XGraphics gfx, string svg, double x, double y, double w, double h)
        {
            var root = XDocument.Parse(svg).Root;
            double vw = D((string)root.Attribute("width"), w), vh = D((string)root.Attribute("height"), h), vx = 0, vy = 0;
            var vb = ((string)root.Attribute("viewBox"))?.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => D(v)).ToArray();
            if (vb is { Length: 4 }) { vx = vb[0]; vy = vb[1]; vw = vb[2]; vh = vb[3]; }
            if (vw <= 0 || vh <= 0) return;
            // The picture is always scaled uniformly and centred in the box, which is SVG's
            // default xMidYMid meet; a preserveAspectRatio attribute on the root is never read
            // here, though SVG renderers honour it.
            double f = Math.Min(w / vw, h / vh);
            var state = gfx.Save();
            gfx.IntersectClip(new XRect(x, y, w, h));
            gfx.TranslateTransform(x + (w - vw * f) / 2 - vx * f, y + (h - vh * f) / 2 - vy * f);
            gfx.ScaleTransform(f);
            Element(gfx, root, new Dictionary<string, string>());
            gfx.Restore(state);
        }

        private static readonly string[] Inherited = ["fill", "stroke", "stroke-width", "stroke-dasharray", "font-size", "font-family", "font-weight", "text-anchor", "fill-opacity", "stroke-opacity", "opacity"];

        private static void Element(XGraphics gfx, XElement e, Dictionary<string, string> inherited)
        {
            var a = new Dictionary<string, string>(inherited);
            foreach (var name in Inherited) if (e.Attribute(name) is { } at) a[name] = at.Value;
            if (e.Attribute("style") is { } st)
            {
                foreach (var part in st.Value.Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    var kv = part.Split(':', 2);
                    if (kv.Length == 2) a[kv[0].Trim()] = kv[1].Trim();
                }
            }
            var state = gfx.Save();
            Transform(gfx, (string)e.Attribute("transform"));
            string tag = e.Name.LocalName;
            switch (tag)
            {
                case "svg": case "g":
                    foreach (var c in e.Elements()) Element(gfx, c, a);
                    break;
                case "line":
                    Stroke(gfx, a, p => gfx.DrawLine(p, D((string)e.Attribute("x1")), D((string)e.Attribute("y1")), D((string)e.Attribute("x2")), D((string)e.Attribute("y2"))));
                    break;
                case "rect":
                    {
                        var r = new XRect(D((string)e.Attribute("x")), D((string)e.Attribute("y")), D((string)e.Attribute("width")), D((string)e.Attribute("height")));
                        if (Brush(a) is { } b) gfx.DrawRectangle(b, r);
                        Stroke(gfx, a, p => gfx.DrawRectangle(p, r));
                        break;
                    }
                case "circle": case "ellipse":
                    {
                        double rx = D((string)(e.Attribute("r") ?? e.Attribute("rx"))), ry = D((string)(e.Attribute("r") ?? e.Attribute("ry")));
                        var r = new XRect(D((string)e.Attribute("cx")) - rx, D((string)e.Attribute("cy")) - ry, 2 * rx, 2 * ry);
                        if (Brush(a) is { } b) gfx.DrawEllipse(b, r);
                        Stroke(gfx, a, p => gfx.DrawEllipse(p, r));
                        break;
                    }
                case "polyline": case "polygon":
                    {
                        var n = Numbers((string)e.Attribute("points"));
                        var pts = Enumerable.Range(0, n.Count / 2).Select(i => new XPoint(n[2 * i], n[2 * i + 1])).ToArray();
                        if (pts.Length < 2) break;
                        var path = new XGraphicsPath();
                        path.AddLines(pts);
                        if (tag == "polygon") path.CloseFigure();
                        Fill(gfx, a, path, tag == "polygon");
                        break;
                    }
                case "path":
                    Fill(gfx, a, Path((string)e.Attribute("d")), true);
                    break;
                case "text":
                    {
                        // All descendant text is taken at once, so tspan children lose their own
                        // x, y and styling, which SVG applies to each tspan separately.
                        string text = e.Value;
                        double size = D(a.GetValueOrDefault("font-size"), 10);
                        bool bold = a.GetValueOrDefault("font-weight") is "bold" or "700";
                        // Only bold and 700 give a bold face here; CSS also selects a bold face
                        // for 600, 800 and 900, and those come out regular.
                        var font = new XFont(a.GetValueOrDefault("font-family") ?? "Arial", size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi));
                        double tx = D((string)e.Attribute("x")), ty = D((string)e.Attribute("y"));
                        double tw = gfx.MeasureString(text, font).Width;
                        tx -= a.GetValueOrDefault("text-anchor") switch { "middle" => tw / 2, "end" => tw, _ => 0 };
                        gfx.DrawString(text, font, Brush(a) ?? XBrushes.Black, new XPoint(tx, ty), XStringFormats.BaseLineLeft);
                        break;
                    }
            }
            gfx.Restore(state);
        }

        private static void Transform(XGraphics gfx, string t)
        {
            if (string.IsNullOrEmpty(t)) return;
            foreach (Match m in Regex.Matches(t, @"(\w+)\s*\(([^)]*)\)"))
            {
                var n = Numbers(m.Groups[2].Value);
                switch (m.Groups[1].Value)
                {
                    case "translate": gfx.TranslateTransform(n[0], n.Count > 1 ? n[1] : 0); break;
                    case "scale": gfx.ScaleTransform(n[0], n.Count > 1 ? n[1] : n[0]); break;
                    case "rotate":
                        if (n.Count >= 3) gfx.RotateAtTransform(n[0], new XPoint(n[1], n[2])); else gfx.RotateTransform(n[0]);
                        break;
                    case "matrix": gfx.MultiplyTransform(new XMatrix(n[0], n[1], n[2], n[3], n[4], n[5])); break;
                }
            }
        }

        private static List<double> Numbers(string s) =>
            Regex.Matches(s ?? "", @"-?(\d+\.?\d*|\.\d+)(e-?\d+)?", RegexOptions.IgnoreCase).Select(m => double.Parse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture)).ToList();

        /// <summary>A path from M, L, H, V, C, Q and Z commands (absolute or relative); curves keep their control points.</summary>
        private static XGraphicsPath Path(string d)
        {
            var path = new XGraphicsPath();
            var cur = new XPoint(0, 0);
            var start = cur;
            // Only M, L, H, V, C, Q and Z are recognised; the SVG commands S, T and A are not
            // split off, so their numbers join the preceding command's arguments: for "L 10 10 A 5
            // 5 0 0 1 20 20" the L draws lines to (10,10), (5,5), (0,0) and (1,20), and the last
            // 20 is left over.
            foreach (Match m in Regex.Matches(d ?? "", @"([MLHVCQZmlhvcqz])([^MLHVCQZmlhvcqz]*)"))
            {
                char c = m.Groups[1].Value[0];
                var n = Numbers(m.Groups[2].Value);
                bool rel = char.IsLower(c);
                XPoint P(int i) => rel ? new XPoint(cur.X + n[i], cur.Y + n[i + 1]) : new XPoint(n[i], n[i + 1]);
                switch (char.ToUpper(c))
                {
                    case 'M':
                        path.StartFigure();
                        cur = start = P(0);
                        for (int i = 2; i + 1 < n.Count; i += 2) { var p = P(i); path.AddLine(cur, p); cur = p; }
                        break;
                    case 'L':
                        for (int i = 0; i + 1 < n.Count; i += 2) { var p = P(i); path.AddLine(cur, p); cur = p; }
                        break;
                    case 'H':
                        foreach (var v in n) { var p = new XPoint(rel ? cur.X + v : v, cur.Y); path.AddLine(cur, p); cur = p; }
                        break;
                    case 'V':
                        foreach (var v in n) { var p = new XPoint(cur.X, rel ? cur.Y + v : v); path.AddLine(cur, p); cur = p; }
                        break;
                    case 'C':
                        for (int i = 0; i + 5 < n.Count; i += 6) { var p = P(i + 4); path.AddBezier(cur, P(i), P(i + 2), p); cur = p; }
                        break;
                    case 'Q':
                        for (int i = 0; i + 3 < n.Count; i += 4)
                        {
                            var q = P(i); var p = P(i + 2);
                            path.AddBezier(cur, new XPoint(cur.X + 2.0 / 3 * (q.X - cur.X), cur.Y + 2.0 / 3 * (q.Y - cur.Y)),
                                new XPoint(p.X + 2.0 / 3 * (q.X - p.X), p.Y + 2.0 / 3 * (q.Y - p.Y)), p);
                            cur = p;
                        }
                        break;
                    case 'Z':
                        path.CloseFigure();
                        cur = start;
                        break;
                }
            }
            return path;
        }

        private static XColor? Color(string value, string opacity)
        {
            if (string.IsNullOrEmpty(value) || value == "none" || value == "transparent") return null;
            XColor c;
            var rgb = Regex.Match(value, @"rgba?\(([^)]*)\)");
            if (rgb.Success)
            {
                var n = Numbers(rgb.Groups[1].Value);
                c = XColor.FromArgb(n.Count > 3 ? (int)(n[3] * 255) : 255, (int)n[0], (int)n[1], (int)n[2]);
            }
            else if (value.StartsWith('#'))
            {
                string hex = value.Length == 4 ? string.Concat(value.Skip(1).Select(ch => $"{ch}{ch}")) : value[1..];
                int v = int.Parse(hex[..6], NumberStyles.HexNumber);
                c = XColor.FromArgb(255, (v >> 16) & 255, (v >> 8) & 255, v & 255);
            }
            else
            {
                var named = System.Drawing.Color.FromName(value);
                c = XColor.FromArgb(named.A, named.R, named.G, named.B);
            }
            // An opacity replaces the colour's own alpha instead of multiplying with it as SVG
            // does: rgba(0,0,0,0.5) with fill-opacity 0.8 gives alpha 0.8 here, not 0.4. In the
            // same way, fill-opacity or stroke-opacity wins outright over opacity.
            if (opacity != null) c.A = D(opacity, 1);
            return c;
        }

        private static XBrush Brush(Dictionary<string, string> a) =>
            Color(a.GetValueOrDefault("fill", "black"), a.GetValueOrDefault("fill-opacity") ?? a.GetValueOrDefault("opacity")) is { } c ? new XSolidBrush(c) : null;

        private static void Stroke(XGraphics gfx, Dictionary<string, string> a, Action<XPen> draw)
        {
            if (Color(a.GetValueOrDefault("stroke"), a.GetValueOrDefault("stroke-opacity") ?? a.GetValueOrDefault("opacity")) is not { } c) return;
            var pen = new XPen(c, D(a.GetValueOrDefault("stroke-width"), 1));
            var dash = Numbers(a.GetValueOrDefault("stroke-dasharray"));
            if (dash.Count > 0 && dash.Any(v => v > 0)) pen.DashPattern = dash.Select(v => v / Math.Max(pen.Width, 0.01)).ToArray();
            draw(pen);
        }

        private static void Fill(XGraphics gfx, Dictionary<string, string> a, XGraphicsPath path, bool fill)
        {
            if (fill && Brush(a) is { } b) gfx.DrawPath(b, path);
            Stroke(gfx, a, p => gfx.DrawPath(p, path));
        }
    }
}
