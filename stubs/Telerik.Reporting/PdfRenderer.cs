// Part of the Telerik Reporting stand-in: lays a report definition out (sections, panels, text
// boxes, tables with their data rows, sub-reports, pictures, lines), breaks it into pages and
// draws the pages to PDF with PDFsharp.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using Def = Telerik.Reporting;

namespace Telerik.Reporting.Processing
{
    /// <summary>A drawing instruction in points, relative to its container until placed on a page.</summary>
    internal abstract class Op
    {
        public double X, Y, W, H;
        /// <summary>A panel's or table's box: it does not decide where a page breaks.</summary>
        public bool Container;
        public Op Moved(double dx, double dy)
        {
            var o = (Op)MemberwiseClone();
            o.X += dx; o.Y += dy;
            return o;
        }
    }

    internal sealed class BoxOp : Op
    {
        public Style Style;
        public string Text;
        public double Angle;
    }

    internal sealed class ImageOp : Op
    {
        public object Value;
        public ImageSizeMode Sizing;
    }

    internal sealed class LineOp : Op
    {
        public double X2, Y2;
        public Style Style;
        public override string ToString() => $"line {X},{Y} {X2},{Y2}";
    }

    internal sealed class Laid
    {
        public double H;
        public List<Op> Ops = new();
    }

    internal static class PdfRenderer
    {
        private static readonly XGraphics Measure = CreateMeasure();

        private static XGraphics CreateMeasure()
        {
            ReportFontResolver.Install();
            return XGraphics.CreateMeasureContext(new XSize(5000, 5000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        internal static byte[] Render(Def.Report report, IDictionary<string, object> parameters)
        {
            var pages = Layout(report, parameters, out double pageW, out double pageH);
            using var doc = new PdfDocument();
            doc.Info.Title = report.DocumentName ?? report.Name ?? "Report";
            // Text stays readable in the file (WinAnsi strings, uncompressed content).
            doc.Options.CompressContentStreams = false;
            foreach (var ops in pages)
            {
                var page = doc.AddPage();
                page.Width = XUnit.FromPoint(pageW);
                page.Height = XUnit.FromPoint(pageH);
                using var gfx = XGraphics.FromPdfPage(page);
                foreach (var op in ops) Draw(gfx, op);
            }
            using var ms = new MemoryStream();
            doc.Save(ms, false);
            return ms.ToArray();
        }

        /// <summary>The report's pages, each a list of placed drawing instructions.</summary>
        internal static List<List<Op>> Layout(Def.Report report, IDictionary<string, object> parameters, out double pageW, out double pageH)
        {
            var ctx = Begin(report, parameters, null, out var rows);
            var ps = report.PageSettings;
            (double w, double h) = PaperSize(ps);
            if (ps.Landscape) (w, h) = (h, w);
            pageW = w; pageH = h;
            var m = ps.Margins ?? new MarginsU();
            var header = report.Items.OfType<PageHeaderSection>().FirstOrDefault(s => s.Visible);
            var footer = report.Items.OfType<PageFooterSection>().FirstOrDefault(s => s.Visible);
            double bodyTop = m.Top.Points + (header?.Height.Points ?? 0);
            double bodyBottom = h - m.Bottom.Points - (footer?.Height.Points ?? 0);
            if (bodyBottom - bodyTop < 36) bodyBottom = bodyTop + 36;

            var pages = new List<List<Op>> { new() };
            double cursor = bodyTop;
            foreach (var (block, section) in BodyBlocks(report, ctx, rows))
            {
                if (section.PageBreak is PageBreak.Before or PageBreak.BeforeAndAfter && pages[^1].Count > 0)
                {
                    pages.Add(new()); cursor = bodyTop;
                }
                double offset = cursor;
                foreach (var band in block.Ops.GroupBy(o => Math.Round(o.Y, 2)).OrderBy(g => g.Key))
                {
                    var solid = band.Where(o => !o.Container).ToList();
                    double bottom = solid.Count > 0 ? solid.Max(o => o.Y + o.H) : band.Key;
                    if (bottom + offset > bodyBottom + 0.01 && band.Key + offset > bodyTop + 0.01 && pages[^1].Count > 0)
                    {
                        pages.Add(new());
                        offset = bodyTop - band.Key;
                    }
                    foreach (var op in band)
                    {
                        var placed = op.Moved(m.Left.Points, offset);
                        if (placed.Container && placed.Y + placed.H > bodyBottom) placed.H = Math.Max(0, bodyBottom - placed.Y);
                        pages[^1].Add(placed);
                    }
                }
                cursor = offset + block.H;
                if (section.PageBreak is PageBreak.After or PageBreak.BeforeAndAfter)
                {
                    pages.Add(new()); cursor = bodyTop;
                }
            }
            if (pages.Count > 1 && pages[^1].Count == 0) pages.RemoveAt(pages.Count - 1);

            for (int i = 0; i < pages.Count; i++)
            {
                var pageCtx = ctx.With(ctx.Data, ctx.Rows);
                pageCtx.PageNumber = i + 1;
                pageCtx.PageCount = pages.Count;
                bool first = i == 0, last = i == pages.Count - 1;
                if (header != null && (!first || header.PrintOnFirstPage) && (!last || header.PrintOnLastPage))
                {
                    var laid = LayoutItems(header.Items, pageCtx);
                    pages[i].AddRange(laid.Ops.Select(o => o.Moved(m.Left.Points, m.Top.Points)));
                }
                if (footer != null && (!first || footer.PrintOnFirstPage) && (!last || footer.PrintOnLastPage))
                {
                    var laid = LayoutItems(footer.Items, pageCtx);
                    pages[i].AddRange(laid.Ops.Select(o => o.Moved(m.Left.Points, h - m.Bottom.Points - footer.Height.Points)));
                }
            }
            return pages;
        }

        /// <summary>
        /// Makes the processing report, hands it to the report's data-binding handlers and reads
        /// the report's rows. A report without a data source prints its detail once.
        /// </summary>
        private static ExpressionContext Begin(Def.Report report, IDictionary<string, object> parameters, object parentData, out IList<object> rows)
        {
            var proc = new Report(report);
            foreach (var (name, value) in parameters)
            {
                proc.Parameters[name] = new ProcessingParameter { Name = name, Value = value };
            }
            var ctx = new ExpressionContext { Report = proc, Culture = report.Culture ?? CultureInfo.CurrentCulture };
            proc.DataObject = new DataObject(parentData ?? Expressions.Rows(report.DataSource).FirstOrDefault());
            report.OnNeedDataSource(proc);
            report.OnItemDataBinding(proc);
            var source = proc.DataSource ?? report.DataSource;
            rows = source == null ? [parentData] : Expressions.Rows(source);
            ctx.Data = rows.FirstOrDefault();
            ctx.Rows = rows;
            proc.DataObject = new DataObject(ctx.Data);
            report.OnItemDataBound(proc);
            return ctx;
        }

        private static IEnumerable<(Laid, SectionBase)> BodyBlocks(Def.Report report, ExpressionContext ctx, IList<object> rows)
        {
            foreach (var s in report.Items.OfType<ReportHeaderSection>().Where(s => s.Visible))
                yield return (LayoutSection(s, ctx), s);
            foreach (var s in report.Items.OfType<DetailSection>().Where(s => s.Visible))
            {
                foreach (var row in rows)
                {
                    yield return (LayoutSection(s, ctx.With(row, rows)), s);
                }
            }
            foreach (var s in report.Items.OfType<ReportFooterSection>().Where(s => s.Visible))
                yield return (LayoutSection(s, ctx), s);
        }

        private static Laid LayoutSection(SectionBase section, ExpressionContext ctx)
        {
            var laid = LayoutItems(section.Items, ctx);
            laid.H = Math.Max(laid.H, section.Height.Points);
            if (section.Style.BackgroundColor.A > 0 || HasBorder(section.Style))
            {
                laid.Ops.Insert(0, new BoxOp { W = 0, H = laid.H, Style = section.Style, Container = true });
            }
            return laid;
        }

        private static (double, double) PaperSize(PageSettings ps) => ps.PaperKind switch
        {
            System.Drawing.Printing.PaperKind.Legal => (612, 1008),
            System.Drawing.Printing.PaperKind.A4 => (595.3, 841.9),
            System.Drawing.Printing.PaperKind.A3 => (841.9, 1190.6),
            System.Drawing.Printing.PaperKind.Tabloid or System.Drawing.Printing.PaperKind.Ledger => (792, 1224),
            System.Drawing.Printing.PaperKind.Custom => (ps.PaperSize.Width.Points, ps.PaperSize.Height.Points),
            _ => (612, 792),
        };

        /// <summary>
        /// Lays items out at their locations. An item that grows pushes down the items that start
        /// below its bottom edge by as much as it grew.
        /// </summary>
        internal static Laid LayoutItems(IEnumerable<ReportItemBase> items, ExpressionContext ctx)
        {
            var result = new Laid();
            var placed = new List<(double origBottom, double push)>();
            foreach (var item in items.OfType<ReportItem>().OrderBy(i => i.Top.Points))
            {
                if (!IsVisible(item, ctx)) continue;
                double top = item.Top.Points;
                double push = placed.Where(p => p.origBottom <= top + 0.01).Select(p => p.push).DefaultIfEmpty(0).Max();
                var laid = LayoutItem(item, ctx, item.Width.Points);
                double y = top + push;
                result.Ops.AddRange(laid.Ops.Select(o => o.Moved(item.Left.Points, y)));
                placed.Add((top + item.Height.Points, push + laid.H - item.Height.Points));
                result.H = Math.Max(result.H, y + laid.H);
            }
            return result;
        }

        private static bool IsVisible(ReportItemBase item, ExpressionContext ctx)
        {
            var b = item.Bindings.FirstOrDefault(x => x.PropertyPath == "Visible");
            return b != null ? Expressions.ToBool(Expressions.Evaluate(b.Expression, ctx)) : item.Visible && item.Style.Visible;
        }

        /// <summary>Applies the bindings that set a plain property (other than Value, Visible and DataSource).</summary>
        private static void ApplyBindings(ReportItemBase item, ExpressionContext ctx)
        {
            foreach (var b in item.Bindings.Where(b => b.PropertyPath is not ("Value" or "Visible" or "DataSource")))
            {
                object target = item;
                string[] path = b.PropertyPath.Split('.');
                for (int i = 0; i < path.Length - 1 && target != null; i++) target = Expressions.Member(target, path[i]);
                var prop = target?.GetType().GetProperty(path[^1]);
                if (prop == null) continue;
                object value = Expressions.Evaluate(b.Expression, ctx);
                if (value != null && !prop.PropertyType.IsInstanceOfType(value))
                {
                    value = prop.PropertyType == typeof(Unit) ? Unit.Parse(value.ToString())
                        : prop.PropertyType.IsEnum ? Enum.Parse(prop.PropertyType, value.ToString())
                        : Convert.ChangeType(value, prop.PropertyType, CultureInfo.InvariantCulture);
                }
                prop.SetValue(target, value);
            }
        }

        private static object BoundValue(ReportItemBase item, object value, ExpressionContext ctx)
        {
            var b = item.Bindings.FirstOrDefault(x => x.PropertyPath == "Value");
            if (b != null) return Expressions.Evaluate(b.Expression, ctx);
            return value is string s ? Expressions.Evaluate(s, ctx) : value;
        }

        internal static Laid LayoutItem(ReportItem item, ExpressionContext ctx, double width)
        {
            ApplyBindings(item, ctx);
            double h = item.Height.Points;
            var style = EffectiveStyle(item);
            switch (item)
            {
                case TextItemBase t:
                    {
                        string text = Expressions.ToText(BoundValue(item, t.Value, ctx), t.Format, item.Culture ?? ctx.Culture);
                        if (t is HtmlTextBox) text = StripHtml(text);
                        if (t.CanShrink && text.Length == 0) return new Laid();
                        var font = FontOf(style);
                        double textH = TextHeight(text, font, style, t.Angle != 0 ? h : width, t.TextWrap);
                        if (t.CanGrow && t.Angle == 0) h = Math.Max(h, textH);
                        var laid = new Laid { H = h };
                        laid.Ops.Add(new BoxOp { W = width, H = h, Style = style, Text = text, Angle = t.Angle });
                        return laid;
                    }
                case PictureBox p:
                    {
                        var laid = new Laid { H = h };
                        laid.Ops.Add(new BoxOp { W = width, H = h, Style = style });
                        laid.Ops.Add(new ImageOp { W = width, H = h, Value = BoundValue(item, p.Value, ctx), Sizing = p.Sizing });
                        return laid;
                    }
                case Def.Shape s:
                    {
                        var laid = new Laid { H = h };
                        var dir = (s.ShapeType as LineShape)?.Direction;
                        laid.Ops.Add(dir switch
                        {
                            LineDirection.EW => new LineOp { Y = h / 2, X2 = width, W = width, Style = style },
                            LineDirection.NS => new LineOp { X = width / 2, Y2 = h, H = h, Style = style },
                            LineDirection.NE => new LineOp { Y = h, X2 = width, Y2 = -h, W = width, Style = style },
                            LineDirection.NW => new LineOp { X2 = width, Y2 = h, W = width, H = h, Style = style },
                            _ => new BoxOp { W = width, H = h, Style = style },
                        });
                        return laid;
                    }
                case Def.Table table:
                    return LayoutTable(table, ctx, style);
                case SubReport sub:
                    return LayoutSubReport(sub, ctx);
                default:
                    {
                        var inner = LayoutItems(item.Items, ctx);
                        h = Math.Max(h, inner.H);
                        var laid = new Laid { H = h };
                        laid.Ops.Add(new BoxOp { W = width, H = h, Style = style, Container = true });
                        laid.Ops.AddRange(inner.Ops);
                        return laid;
                    }
            }
        }

        private static Laid LayoutSubReport(SubReport sub, ExpressionContext ctx)
        {
            if (sub.ReportSource == null) return new Laid { H = sub.Height.Points };
            var report = sub.ReportSource.GetReport();
            var values = sub.ReportSource.Parameters.ToDictionary(p => p.Name,
                p => p.Value is string s && Expressions.IsExpression(s) ? Expressions.Evaluate(s, ctx) : p.Value);
            var subCtx = Begin(report, values, ctx.Data, out var rows);
            var laid = new Laid();
            foreach (var (block, _) in BodyBlocks(report, subCtx, rows))
            {
                laid.Ops.AddRange(block.Ops.Select(o => o.Moved(0, laid.H)));
                laid.H += block.H;
            }
            laid.H = Math.Max(laid.H, sub.Height.Points);
            return laid;
        }

        // ---- tables --------------------------------------------------------------------------

        private static IEnumerable<(TableGroup group, int depth)> Walk(IEnumerable<TableGroup> groups, int depth = 0)
        {
            foreach (var g in groups)
            {
                yield return (g, depth);
                foreach (var c in Walk(g.ChildGroups, depth + 1)) yield return c;
            }
        }

        private static IEnumerable<TableGroup> Leaves(IEnumerable<TableGroup> groups) =>
            groups.SelectMany(g => g.ChildGroups.Count == 0 ? [g] : Leaves(g.ChildGroups));

        /// <summary>
        /// A table: column headers from the column groups, then the body rows, each row group
        /// with a grouping repeated once per data row (or per distinct group value).
        /// </summary>
        private static Laid LayoutTable(Def.Table table, ExpressionContext ctx, Style style)
        {
            IList<object> rows;
            var dsBinding = table.Bindings.FirstOrDefault(b => b.PropertyPath == "DataSource");
            if (dsBinding != null)
            {
                var bindCtx = ctx.Data != null || table.DataSource == null ? ctx : ctx.With(Expressions.Rows(table.DataSource).FirstOrDefault());
                rows = Expressions.Rows(Expressions.Evaluate(dsBinding.Expression, bindCtx));
            }
            else rows = table.DataSource != null ? Expressions.Rows(table.DataSource) : [ctx.Data];

            double[] colW = table.Body.Columns.Select(c => c.Width.Points).ToArray();
            var colLeaves = Leaves(table.ColumnGroups).ToList();
            var rowLeaves = Leaves(table.RowGroups).ToList();
            var rowLevels = Walk(table.RowGroups).Where(x => x.group.ReportItem != null)
                .GroupBy(x => x.depth).OrderBy(g => g.Key).ToDictionary(g => g.Key, g => g.Max(x => x.group.ReportItem.Width.Points));
            var levelX = new Dictionary<int, double>();
            double rowHeaderW = 0;
            foreach (var (depth, w) in rowLevels) { levelX[depth] = rowHeaderW; rowHeaderW += w; }

            var laid = new Laid();
            double y = 0;
            var headCtx = ctx.With(rows.FirstOrDefault() ?? ctx.Data, rows);

            // column headers, one band per level of the column group tree
            var colLevels = Walk(table.ColumnGroups).Where(x => x.group.ReportItem != null).GroupBy(x => x.depth).OrderBy(g => g.Key);
            foreach (var level in colLevels)
            {
                double bandH = 0;
                var bandOps = new List<Op>();
                foreach (var (g, _) in level)
                {
                    var leaves = g.ChildGroups.Count == 0 ? [g] : Leaves(g.ChildGroups).ToList();
                    int first = colLeaves.IndexOf(leaves[0]);
                    double x = rowHeaderW + colW.Take(Math.Max(0, first)).Sum();
                    double w = leaves.Select(l => colLeaves.IndexOf(l)).Where(i => i >= 0 && i < colW.Length).Sum(i => colW[i]);
                    if (!IsVisible(g.ReportItem, headCtx)) continue;
                    var cell = LayoutItem(g.ReportItem, headCtx, w);
                    bandH = Math.Max(bandH, cell.H);
                    bandOps.AddRange(cell.Ops.Select(o => o.Moved(x, y)));
                }
                Stretch(bandOps, y, bandH);
                laid.Ops.AddRange(bandOps);
                y += bandH;
            }

            void EmitRow(int r, IList<object> inst)
            {
                if (r < 0 || r >= table.Body.Rows.Count) return;
                var rowCtx = ctx.With(inst.FirstOrDefault(), inst);
                double rowH = table.Body.Rows[r].Height.Points;
                var rowOps = new List<Op>();
                foreach (var cell in table.Body.Cells.Where(c => c.RowIndex == r && c.ReportItem != null))
                {
                    double x = rowHeaderW + colW.Take(cell.ColumnIndex).Sum();
                    double w = colW.Skip(cell.ColumnIndex).Take(cell.ColumnSpan).Sum();
                    if (!IsVisible(cell.ReportItem, rowCtx)) continue;
                    var c = LayoutItem(cell.ReportItem, rowCtx, w);
                    if (cell.RowSpan == 1) rowH = Math.Max(rowH, c.H);
                    rowOps.AddRange(c.Ops.Select(o => o.Moved(x, y)));
                }
                Stretch(rowOps, y, rowH);
                laid.Ops.AddRange(rowOps);
                y += rowH;
            }

            void Emit(IEnumerable<TableGroup> groups, IList<object> items, int depth)
            {
                foreach (var g in groups.Where(g => g.Visible))
                {
                    IEnumerable<IList<object>> instances;
                    if (g.Groupings.Count == 0) instances = [items];
                    else if (g.Groupings.All(x => string.IsNullOrWhiteSpace(x.Expression))) instances = items.Select(i => (IList<object>)[i]);
                    else instances = items.GroupBy(i => string.Join("|", g.Groupings.Select(x => Expressions.ToText(Expressions.Evaluate(x.Expression, ctx.With(i)), null, ctx.Culture))))
                                          .Select(grp => (IList<object>)grp.ToList());
                    foreach (var inst in instances.ToList())
                    {
                        double startY = y;
                        if (g.ChildGroups.Count > 0) Emit(g.ChildGroups, inst, depth + 1);
                        else EmitRow(rowLeaves.IndexOf(g), inst);
                        if (g.ReportItem != null && rowLevels.TryGetValue(depth, out double w))
                        {
                            var hdrCtx = ctx.With(inst.FirstOrDefault(), inst);
                            if (!IsVisible(g.ReportItem, hdrCtx)) continue;
                            var cell = LayoutItem(g.ReportItem, hdrCtx, w);
                            var ops = cell.Ops.Select(o => o.Moved(levelX[depth], startY)).ToList();
                            Stretch(ops, startY, Math.Max(y - startY, cell.H));
                            laid.Ops.AddRange(ops);
                            y = Math.Max(y, startY + cell.H);
                        }
                    }
                }
            }

            if (table.RowGroups.Count > 0) Emit(table.RowGroups, rows, 0);
            else for (int r = 0; r < table.Body.Rows.Count; r++) EmitRow(r, rows);

            laid.H = Math.Max(y, 0);
            if (style.BackgroundColor.A > 0 || HasBorder(style))
            {
                laid.Ops.Insert(0, new BoxOp { W = rowHeaderW + colW.Sum(), H = laid.H, Style = style, Container = true });
            }
            return laid;
        }

        /// <summary>Makes the cell boxes that start at a row's top fill the row's full height.</summary>
        private static void Stretch(List<Op> ops, double top, double height)
        {
            foreach (var op in ops.OfType<BoxOp>().Where(o => Math.Abs(o.Y - top) < 0.01 && o.Angle == 0)) op.H = Math.Max(op.H, height);
        }

        // ---- styles and text -----------------------------------------------------------------

        private static Style EffectiveStyle(ReportItemBase item)
        {
            var style = item.Style;
            var rule = item.Report?.StyleSheet.FirstOrDefault(r => r.Selectors.Any(s => s.Matches(item)));
            var p = style.Padding;
            if (rule != null && p.Left.IsEmpty && p.Right.IsEmpty && p.Top.IsEmpty && p.Bottom.IsEmpty)
            {
                var copy = (Style)typeof(Style).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(style, null);
                copy.Padding = rule.Style.Padding;
                return copy;
            }
            return style;
        }

        private static bool HasBorder(Style s) =>
            s.BorderStyle.Left != BorderType.None || s.BorderStyle.Right != BorderType.None
            || s.BorderStyle.Top != BorderType.None || s.BorderStyle.Bottom != BorderType.None;

        private static readonly Dictionary<(string, double, XFontStyleEx), XFont> FontCache = new();

        private static XFont FontOf(Style style)
        {
            var f = style.Font;
            var xs = (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0) | (f.Underline ? XFontStyleEx.Underline : 0);
            double size = f.Size.Points <= 0 ? 10 : f.Size.Points;
            lock (FontCache)
            {
                var key = (f.Name ?? "Arial", size, xs);
                if (!FontCache.TryGetValue(key, out var font)) FontCache[key] = font = new XFont(key.Item1, size, xs, new XPdfFontOptions(PdfFontEncoding.WinAnsi));
                return font;
            }
        }

        private static string StripHtml(string html)
        {
            string t = Regex.Replace(html, @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
            t = Regex.Replace(t, "<[^>]+>", string.Empty);
            return System.Net.WebUtility.HtmlDecode(t);
        }

        internal static List<string> Wrap(string text, XFont font, double width, bool wrap)
        {
            var lines = new List<string>();
            foreach (var para in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (!wrap || width <= 0) { lines.Add(para); continue; }
                string line = string.Empty;
                foreach (var word in para.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    lock (Measure)
                    {
                        if (line.Length > 0 && Measure.MeasureString(candidate, font).Width > width)
                        {
                            lines.Add(line);
                            line = word;
                            continue;
                        }
                    }
                    line = candidate;
                }
                lines.Add(line);
            }
            while (lines.Count > 1 && lines[^1].Length == 0) lines.RemoveAt(lines.Count - 1);
            return lines;
        }

        private static double TextHeight(string text, XFont font, Style style, double width, bool wrap)
        {
            var p = style.Padding;
            var lines = Wrap(text, font, width - p.Left.Points - p.Right.Points, wrap);
            return lines.Count * font.GetHeight() + p.Top.Points + p.Bottom.Points;
        }

        // ---- drawing -------------------------------------------------------------------------

        internal static XColor ToX(System.Drawing.Color c) => XColor.FromArgb(c.A, c.R, c.G, c.B);

        private static XPen Pen(BorderType type, Unit width, System.Drawing.Color color)
        {
            var pen = new XPen(ToX(color), Math.Max(0.1, width.Points));
            pen.DashStyle = type switch { BorderType.Dotted => XDashStyle.Dot, BorderType.Dashed => XDashStyle.Dash, _ => XDashStyle.Solid };
            return pen;
        }

        private static void Draw(XGraphics gfx, Op op)
        {
            switch (op)
            {
                case BoxOp b:
                    DrawBox(gfx, b);
                    break;
                case LineOp l:
                    gfx.DrawLine(Pen(BorderType.Solid, l.Style.LineWidth, l.Style.Color), l.X, l.Y, l.X + l.X2, l.Y + l.Y2);
                    break;
                case ImageOp i:
                    DrawImage(gfx, i);
                    break;
            }
        }

        private static void DrawBox(XGraphics gfx, BoxOp b)
        {
            var s = b.Style;
            if (b.W <= 0 && b.H <= 0) return;
            if (s.BackgroundColor.A > 0) gfx.DrawRectangle(new XSolidBrush(ToX(s.BackgroundColor)), b.X, b.Y, b.W, b.H);
            var bs = s.BorderStyle; var bw = s.BorderWidth; var bc = s.BorderColor;
            if (bs.Top != BorderType.None) gfx.DrawLine(Pen(bs.Top, bw.Top, bc.Top), b.X, b.Y, b.X + b.W, b.Y);
            if (bs.Bottom != BorderType.None) gfx.DrawLine(Pen(bs.Bottom, bw.Bottom, bc.Bottom), b.X, b.Y + b.H, b.X + b.W, b.Y + b.H);
            if (bs.Left != BorderType.None) gfx.DrawLine(Pen(bs.Left, bw.Left, bc.Left), b.X, b.Y, b.X, b.Y + b.H);
            if (bs.Right != BorderType.None) gfx.DrawLine(Pen(bs.Right, bw.Right, bc.Right), b.X + b.W, b.Y, b.X + b.W, b.Y + b.H);
            if (string.IsNullOrEmpty(b.Text)) return;

            var font = FontOf(s);
            var brush = new XSolidBrush(ToX(s.Color.A == 0 ? System.Drawing.Color.Black : s.Color));
            var state = gfx.Save();
            double x = b.X, y = b.Y, w = b.W, h = b.H;
            if (b.Angle != 0)
            {
                gfx.RotateAtTransform(b.Angle, new XPoint(b.X + b.W / 2, b.Y + b.H / 2));
                if (Math.Abs(b.Angle % 180) == 90)
                {
                    x = b.X + (b.W - b.H) / 2; y = b.Y + (b.H - b.W) / 2; w = b.H; h = b.W;
                }
            }
            var p = s.Padding;
            x += p.Left.Points; y += p.Top.Points; w -= p.Left.Points + p.Right.Points; h -= p.Top.Points + p.Bottom.Points;
            var lines = Wrap(b.Text, font, w, true);
            double lh = font.GetHeight();
            double total = lines.Count * lh;
            double top = s.VerticalAlign switch { VerticalAlign.Middle => y + (h - total) / 2, VerticalAlign.Bottom => y + h - total, _ => y };
            foreach (var line in lines)
            {
                double lw = gfx.MeasureString(line, font).Width;
                double lx = s.TextAlign switch { HorizontalAlign.Center => x + (w - lw) / 2, HorizontalAlign.Right => x + w - lw, _ => x };
                gfx.DrawString(line, font, brush, new XPoint(lx, top), XStringFormats.TopLeft);
                top += lh;
            }
            gfx.Restore(state);
        }

        private static void DrawImage(XGraphics gfx, ImageOp op)
        {
            object v = op.Value;
            if (v == null) return;
            if (v is string s)
            {
                string t = s.TrimStart();
                if (t.StartsWith("<svg") || t.StartsWith("<?xml"))
                {
                    SvgPainter.Draw(gfx, t, op.X, op.Y, op.W, op.H);
                    return;
                }
                if (!File.Exists(s)) return;
                v = File.ReadAllBytes(s);
            }
            if (v is System.Drawing.Image img)
            {
                var ms0 = new MemoryStream();
                img.Save(ms0, System.Drawing.Imaging.ImageFormat.Png);
                v = ms0.ToArray();
            }
            if (v is Stream st) { var ms1 = new MemoryStream(); st.CopyTo(ms1); v = ms1.ToArray(); }
            if (v is not byte[] bytes || bytes.Length == 0) return;
            using var ximg = XImage.FromStream(new MemoryStream(bytes));
            double iw = ximg.PointWidth, ih = ximg.PointHeight;
            switch (op.Sizing)
            {
                case ImageSizeMode.Stretch:
                    gfx.DrawImage(ximg, op.X, op.Y, op.W, op.H);
                    break;
                case ImageSizeMode.ScaleProportional:
                    {
                        double f = Math.Min(op.W / iw, op.H / ih);
                        gfx.DrawImage(ximg, op.X + (op.W - iw * f) / 2, op.Y + (op.H - ih * f) / 2, iw * f, ih * f);
                        break;
                    }
                default:
                    {
                        var state = gfx.Save();
                        gfx.IntersectClip(new XRect(op.X, op.Y, op.W, op.H));
                        double x = op.Sizing == ImageSizeMode.Center ? op.X + (op.W - iw) / 2 : op.X;
                        double y = op.Sizing == ImageSizeMode.Center ? op.Y + (op.H - ih) / 2 : op.Y;
                        gfx.DrawImage(ximg, x, y, iw, ih);
                        gfx.Restore(state);
                        break;
                    }
            }
        }
    }
}
