// Stand-in for WW.Cad's readers and writers (WW.Cad.IO): the model as DXF text (group code and
// value lines, sections HEADER, TABLES, BLOCKS, ENTITIES, OBJECTS), read back by the same
// reader; "DWG" is the same text. PdfExporter draws pages as lines and text through PDFsharp.
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using WW.Math;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Objects.MLeader;
using WW.Cad.Model.Tables;

namespace WW.Cad.IO
{
    internal sealed class DxfTextWriter(TextWriter w)
    {
        private static readonly CultureInfo C = CultureInfo.InvariantCulture;
        public void W(int code, string? value) { w.Write(code.ToString(C)); w.Write('\n'); w.Write((value ?? "").Replace("\r", "").Replace("\n", "\\P")); w.Write('\n'); }
        public void W(int code, double value) => W(code, value.ToString("R", C));
        public void W(int code, int value) => W(code, value.ToString(C));
        public void P(int code, Point3D p) { W(code, p.X); W(code + 10, p.Y); W(code + 20, p.Z); }
        public void P(int code, Point2D p) { W(code, p.X); W(code + 10, p.Y); }
    }

    /// <summary>One object read back: its type and its code/value pairs in order.</summary>
    internal sealed class DxfRecord
    {
        public string Type = "";
        public List<(int Code, string Value)> Pairs = new();
        private static readonly CultureInfo C = CultureInfo.InvariantCulture;
        public string S(int code, string d = "") { foreach (var p in Pairs) if (p.Code == code) return p.Value; return d; }
        public double D(int code, double d = 0) => double.Parse(S(code, d.ToString("R", C)), C);
        public int I(int code, int d = 0) => int.Parse(S(code, d.ToString(C)), C);
        public bool Has(int code) => Pairs.Any(p => p.Code == code);
        public Point3D P(int code) => new(D(code), D(code + 10), D(code + 20));
        public IEnumerable<string> All(int code) => Pairs.Where(p => p.Code == code).Select(p => p.Value);
        public List<double> AllD(int code) => All(code).Select(v => double.Parse(v, C)).ToList();
    }

    internal static class DxfText
    {
        internal static void Write(Stream stream, DxfModel model)
        {
            var sw = new StreamWriter(stream, new UTF8Encoding(false), 4096, leaveOpen: true);
            var w = new DxfTextWriter(sw);
            w.W(999, "WW.Cad stand-in DXF");
            w.W(0, "SECTION"); w.W(2, "HEADER");
            w.W(9, "$TEXTSIZE"); w.W(40, model.Header.TextHeightDefault);
            w.W(9, "$TEXTSTYLE"); w.W(7, model.Header.CurrentTextStyle?.Name);
            w.W(9, "$DIMSTYLE"); w.W(2, model.CurrentDimensionStyle?.Name);
            w.W(9, "$TILEMODE"); w.W(70, model.Header.ShowModelSpace ? 1 : 0);
            w.W(9, "$CLAYOUT"); w.W(1, model.ActiveLayout?.Name);
            var vp = model.VPorts.GetActiveVPort();
            if (vp is not null) { w.W(9, "$VIEWCTR"); w.P(10, vp.Center); w.W(40, vp.Height); }
            w.W(0, "ENDSEC");
            w.W(0, "SECTION"); w.W(2, "TABLES");
            foreach (var l in model.LineTypes) { w.W(0, "LTYPE"); w.W(2, l.Name); foreach (var e in l.Elements) w.W(49, e); }
            foreach (var l in model.Layers) { w.W(0, "LAYER"); w.W(2, l.Name); WriteColor(w, l.Color); w.W(70, (l.Enabled ? 0 : 1) | (l.Plottable ? 0 : 2) | (l.Frozen ? 4 : 0)); w.W(6, l.LineType?.Name); }
            foreach (var s in model.TextStyles) { w.W(0, "STYLE"); w.W(2, s.Name); w.W(3, s.FontFilename); w.W(40, s.FixedHeight); w.W(41, s.WidthFactor); }
            foreach (var d in model.DimensionStyles) { w.W(0, "DIMSTYLE"); w.W(2, d.Name); WriteDimStyle(w, d); }
            foreach (var m in model.MLineStyles) { w.W(0, "MLINESTYLE"); w.W(2, m.Name); }
            w.W(0, "ENDSEC");
            w.W(0, "SECTION"); w.W(2, "BLOCKS");
            foreach (var b in model.Blocks.Concat(model.AnonymousBlocks))
            {
                w.W(0, "BLOCK"); w.W(2, b.Name); w.P(10, b.BasePoint); w.W(70, model.AnonymousBlocks.Contains(b) ? 1 : 0);
                foreach (var e in b.Entities) WriteEntity(w, e);
                w.W(0, "ENDBLK");
            }
            w.W(0, "ENDSEC");
            w.W(0, "SECTION"); w.W(2, "ENTITIES");
            foreach (var e in model.Entities) WriteEntity(w, e);
            w.W(0, "ENDSEC");
            w.W(0, "SECTION"); w.W(2, "OBJECTS");
            foreach (var l in model.Layouts)
            {
                w.W(0, "LAYOUT"); w.W(1, l.Name); w.W(67, l.PaperSpace ? 1 : 0); w.W(44, l.PlotPaperSize.X); w.W(54, l.PlotPaperSize.Y); w.W(73, (int)l.PlotRotation);
                w.W(74, (int)l.PlotPaperUnits); w.W(70, (int)l.PlotLayoutFlags); w.W(71, l.TabOrder);
                w.W(40, l.UnprintableMarginLeft); w.W(41, l.UnprintableMarginBottom); w.W(42, l.UnprintableMarginRight); w.W(43, l.UnprintableMarginTop);
                foreach (var e in l.Entities) WriteEntity(w, e);
                w.W(0, "ENDLAYOUT");
            }
            w.W(0, "ENDSEC");
            w.W(0, "EOF");
            sw.Flush();
        }

        private static void WriteColor(DxfTextWriter w, EntityColor c)
        {
            // Any explicit color is written as index 7 with its RGB under code 420, so a color set
            // by index comes back from ReadColor as an RGB color. WW.Cad's writer keeps the real
            // color index.
            w.W(62, c.ColorType switch { ColorType.ByLayer => 256, ColorType.ByBlock => 0, _ => 7 });
            if (c.ColorType is ColorType.ByColor or ColorType.ByColorIndex) w.W(420, c.Rgb);
        }

        private static EntityColor ReadColor(DxfRecord r) => r.I(62, 256) switch
        {
            256 => EntityColor.ByLayer,
            0 => EntityColor.ByBlock,
            _ => EntityColor.CreateFromRgb(r.I(420)),
        };

        private static void WriteDimStyle(DxfTextWriter w, DxfDimensionStyleOverrides d)
        {
            w.W(140, d.TextHeight); w.W(41, d.ArrowSize); w.W(42, d.ExtensionLineOffset); w.W(44, d.ExtensionLineExtension);
            w.W(46, d.DimensionLineExtension); w.W(147, d.DimensionLineGap); w.W(43, d.DimensionLineIncrement); w.W(45, d.Rounding);
            w.W(144, d.ScaleFactor); w.W(271, d.DecimalPlaces); w.W(276, (int)d.FractionFormat); w.W(277, (int)d.LinearUnitFormat);
            w.W(279, (int)d.TextMovement); w.W(289, (int)d.ArrowsTextFit); w.W(340, d.TextStyle?.Name);
        }

        private static void ReadDimStyle(DxfRecord r, DxfDimensionStyleOverrides d, DxfModel m)
        {
            d.TextHeight = r.D(140, d.TextHeight); d.ArrowSize = r.D(41, d.ArrowSize); d.ExtensionLineOffset = r.D(42, d.ExtensionLineOffset);
            d.ExtensionLineExtension = r.D(44, d.ExtensionLineExtension); d.DimensionLineExtension = r.D(46); d.DimensionLineGap = r.D(147, d.DimensionLineGap);
            d.DimensionLineIncrement = r.D(43, d.DimensionLineIncrement); d.Rounding = r.D(45); d.ScaleFactor = r.D(144, 1); d.DecimalPlaces = r.I(271, 4);
            d.FractionFormat = (FractionFormat)r.I(276); d.LinearUnitFormat = (LinearUnitFormat)r.I(277); d.TextMovement = (TextMovement)r.I(279);
            d.ArrowsTextFit = (ArrowsTextFitType)r.I(289);
            if (r.Has(340) && m.TextStyles.Contains(r.S(340))) d.TextStyle = m.TextStyles[r.S(340)];
        }

        private static void WriteEntity(DxfTextWriter w, DxfEntity e)
        {
            w.W(0, e.EntityType);
            w.W(8, e.Layer?.Name ?? "0");
            WriteColor(w, e.Color);
            if (e.LineType is not null) w.W(6, e.LineType.Name);
            if (!e.Visible) w.W(60, 1);
            // Only the entity types listed here get their geometry written; any other entity gets
            // just its common codes, and Read reports it as unknown and drops it. WW.Cad's writer
            // keeps every entity type.
            switch (e)
            {
                case DxfLine l: w.P(10, l.Start); w.P(11, l.End); break;
                case DxfPoint p: w.P(10, p.Position); break;
                case DxfCircle c: w.P(10, c.Center); w.W(40, c.Radius); break;
                case DxfLwPolyline p: w.W(70, p.Closed ? 1 : 0); w.W(38, p.Elevation); foreach (var v in p.Vertices) w.P(10, v.Position); break;
                case DxfSolid s: for (int i = 0; i < 4; i++) w.P(10 + i, s.Points[i]); break;
                case DxfHatch h:
                    w.W(2, h.Pattern?.Name ?? "SOLID");
                    foreach (var pl in h.Pattern?.Lines ?? []) { w.W(53, pl.Angle); w.P(43, pl.BasePoint); w.P(45, pl.Offset is var o ? new Point2D(o.X, o.Y) : default); }
                    foreach (var b in h.BoundaryPaths.Where(b => b.PolylineData is not null))
                    { w.W(92, (int)b.Type); w.W(73, b.PolylineData!.Closed ? 1 : 0); w.W(93, b.PolylineData.Vertices.Count); foreach (var v in b.PolylineData.Vertices) w.P(10, v); }
                    break;
                case WW.Cad.Model.Entities.DxfText t:
                    w.W(1, t.Text); w.P(10, t.AlignmentPoint1); if (t.AlignmentPoint2 is not null) w.P(11, t.AlignmentPoint2.Value);
                    w.W(40, t.Height); w.W(50, t.Rotation); w.W(41, t.WidthFactor); w.W(7, t.Style?.Name); w.W(72, (int)t.HorizontalAlignment); w.W(73, (int)t.VerticalAlignment);
                    break;
                case DxfMText t:
                    w.W(1, t.Text); w.P(10, t.InsertionPoint); w.W(40, t.Height); w.W(41, t.ReferenceRectangleWidth); w.P(11, new Point3D(t.XAxis.X, t.XAxis.Y, t.XAxis.Z));
                    w.W(71, (int)t.AttachmentPoint); w.W(7, t.Style?.Name);
                    break;
                case DxfInsert i: w.W(2, i.Block?.Name); w.P(10, i.InsertionPoint); w.W(41, i.ScaleFactor.X); w.W(42, i.ScaleFactor.Y); w.W(43, i.ScaleFactor.Z); w.W(50, i.Rotation); break;
                case DxfDimension d:
                    w.W(100, d.GetType().Name); w.W(3, d.DimensionStyle?.Name); w.W(1, d.Text); w.P(10, d.DimensionLineLocation); w.P(13, d.ExtensionLine1StartPoint);
                    w.P(14, d.ExtensionLine2StartPoint); w.P(11, d.TextMiddlePoint); w.W(71, d.UseTextMiddlePoint ? 1 : 0); w.W(53, d.TextRotation);
                    if (d is DxfDimension.Linear lin) w.W(50, lin.Rotation);
                    WriteDimStyle(w, d.DimensionStyleOverrides);
                    break;
                case DxfViewport v:
                    w.P(10, v.Center); w.W(40, v.Size.X); w.W(41, v.Size.Y); w.P(12, v.ViewCenter); w.W(45, v.ViewHeight); w.P(17, v.Target);
                    foreach (var l in v.FrozenLayers) w.W(341, l.Name);
                    break;
                case DxfTable t:
                    w.P(10, t.InsertionPoint); w.W(91, t.Rows.Count); w.W(92, t.Columns.Count);
                    foreach (var r in t.Rows) w.W(141, r.Height);
                    foreach (var c in t.Columns) w.W(142, c.Width);
                    foreach (var r in t.Rows) foreach (var c in r.Cells) w.W(1, string.Join(" ", c.Contents.Select(x => x.Value)));
                    break;
                case DxfMLeader m: w.P(10, m.Position); w.W(304, (m.Content.Content as ContentText)?.Text); w.W(7, m.TextStyle?.Name); break;
            }
        }

        internal static DxfModel Read(Stream stream, DxfMessageCollection messages)
        {
            var lines = new StreamReader(stream, Encoding.UTF8).ReadToEnd().Replace("\r", "").Split('\n');
            var pairs = new List<(int, string)>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int code))
                    throw new InvalidDataException($"Line {i + 1} is no group code: '{lines[i]}'.");
                pairs.Add((code, lines[i + 1]));
            }
            // Split into records at every code 0.
            var records = new List<DxfRecord>();
            foreach (var (code, value) in pairs)
            {
                if (code == 0) records.Add(new DxfRecord { Type = value });
                else if (records.Count > 0) records[^1].Pairs.Add((code, value));
            }
            if (records.Count == 0 || records[^1].Type != "EOF") throw new InvalidDataException("No DXF text: EOF is missing.");

            var model = new DxfModel();
            model.TextStyles.Clear(); model.Layers.Clear(); model.LineTypes.Clear(); model.DimensionStyles.Clear();
            var header = new DxfRecord();
            string section = "";
            DxfBlock? block = null;
            DxfLayout? layout = null;
            var pendingInserts = new List<(DxfInsert, string)>();
            var pendingLayers = new List<(DxfViewport, string)>();
            var pendingDimStyles = new List<(DxfDimension, string)>();
            foreach (var r in records)
            {
                switch (r.Type)
                {
                    case "SECTION": section = r.S(2); if (section == "HEADER") header = r; continue;
                    case "ENDSEC": section = ""; continue;
                    case "EOF": continue;
                }
                switch (section)
                {
                    case "TABLES":
                        switch (r.Type)
                        {
                            case "LTYPE": model.LineTypes.Add(new DxfLineType(r.S(2), r.AllD(49).ToArray())); break;
                            case "LAYER":
                                int f = r.I(70);
                                model.Layers.Add(new DxfLayer(r.S(2)) { Color = ReadColor(r), Enabled = (f & 1) == 0, Plottable = (f & 2) == 0, Frozen = (f & 4) != 0, LineType = r.Has(6) ? model.LineTypes[r.S(6)] : null });
                                break;
                            case "STYLE": model.TextStyles.Add(new DxfTextStyle(r.S(2), r.S(3)) { FixedHeight = r.D(40), WidthFactor = r.D(41, 1) }); break;
                            case "DIMSTYLE": var ds = new DxfDimensionStyle(model, r.S(2)); ReadDimStyle(r, ds, model); model.DimensionStyles.Add(ds); break;
                            case "MLINESTYLE": model.MLineStyles.Add(new DxfMLineStyle(r.S(2))); break;
                            default: messages.Add(new DxfMessage { Text = $"Unknown table entry {r.Type}." }); break;
                        }
                        break;
                    case "BLOCKS":
                        if (r.Type == "BLOCK") { block = new DxfBlock(r.S(2)) { BasePoint = r.P(10) }; (r.I(70) == 1 ? model.AnonymousBlocks : model.Blocks).Add(block); }
                        else if (r.Type == "ENDBLK") block = null;
                        else if (block is not null) AddEntity(block.Entities, r);
                        break;
                    case "ENTITIES": AddEntity(model.Entities, r); break;
                    case "OBJECTS":
                        if (r.Type == "LAYOUT")
                        {
                            layout = new DxfLayout(r.S(1))
                            {
                                PaperSpace = r.I(67) == 1, PlotPaperSize = new Size2D(r.D(44), r.D(54)), PlotRotation = (PlotRotation)r.I(73), PlotPaperUnits = (PlotPaperUnits)r.I(74),
                                PlotLayoutFlags = (PlotLayoutFlags)r.I(70), TabOrder = r.I(71), UnprintableMarginLeft = r.D(40), UnprintableMarginBottom = r.D(41),
                                UnprintableMarginRight = r.D(42), UnprintableMarginTop = r.D(43),
                            };
                            model.Layouts.Add(layout);
                        }
                        else if (r.Type == "ENDLAYOUT") layout = null;
                        else if (layout is not null) { var e = AddEntity(layout.Entities, r); if (e is DxfViewport v) layout.Viewports.Add(v); }
                        break;
                }
            }
            if (model.Layers.Count == 0) model.Layers.Add(new DxfLayer("0"));
            if (model.TextStyles.Count == 0) model.TextStyles.Add(model.DefaultTextStyle);
            if (model.DimensionStyles.Count == 0) model.DimensionStyles.Add(model.CurrentDimensionStyle);
            model.Header.TextHeightDefault = header.D(40, 0.2);
            model.Header.CurrentTextStyle = header.Has(7) && model.TextStyles.Contains(header.S(7)) ? model.TextStyles[header.S(7)] : model.TextStyles[0];
            model.CurrentDimensionStyle = header.Has(2) && model.DimensionStyles.Contains(header.S(2)) ? model.DimensionStyles[header.S(2)] : model.DimensionStyles[0];
            model.Header.ShowModelSpace = header.I(70, 1) == 1;
            if (header.Has(1) && model.Layouts.Contains(header.S(1))) model.ActiveLayout = model.Layouts[header.S(1)];
            if (header.Has(10)) { var vp = model.VPorts.GetActiveVPort()!; vp.Center = new Point2D(header.D(10), header.D(20)); vp.Height = header.D(40, 1); }
            foreach (var (i, name) in pendingInserts) i.Block = model.Blocks[name] ?? model.AnonymousBlocks[name];
            foreach (var (v, name) in pendingLayers) if (model.Layers.Contains(name)) v.FrozenLayers.Add(model.Layers[name]);
            foreach (var (d, name) in pendingDimStyles) if (model.DimensionStyles.Contains(name)) d.DimensionStyle = model.DimensionStyles[name];
            return model;

            DxfEntity? AddEntity(DxfEntityCollection target, DxfRecord r)
            {
                DxfTextStyle? Style(int code) => r.Has(code) && model.TextStyles.Contains(r.S(code)) ? model.TextStyles[r.S(code)] : null;
                DxfEntity? e = null;
                switch (r.Type)
                {
                    case "LINE": e = new DxfLine(r.P(10), r.P(11)); break;
                    case "POINT": e = new DxfPoint(r.P(10)); break;
                    case "CIRCLE": e = new DxfCircle(r.P(10), r.D(40)); break;
                    case "LWPOLYLINE":
                        var xs = r.AllD(10); var ys = r.AllD(20);
                        e = new DxfLwPolyline(xs.Zip(ys, (x, y) => new Point2D(x, y))) { Closed = r.I(70) == 1, Elevation = r.D(38) };
                        break;
                    case "SOLID": var s = new DxfSolid(); for (int k = 0; k < 4; k++) s.Points[k] = r.P(10 + k); e = s; break;
                    case "HATCH":
                        var h = new DxfHatch();
                        if (r.S(2) != "SOLID") { h.Pattern = new DxfPattern { Name = r.S(2) }; foreach (var a in r.AllD(53)) h.Pattern.Lines.Add(new DxfPattern.Line { Angle = a }); }
                        DxfHatch.BoundaryPath? path = null; int remaining = 0; double px = 0;
                        foreach (var (code, value) in r.Pairs)
                        {
                            double v = code is 10 or 20 or 92 or 73 or 93 ? double.Parse(value, CultureInfo.InvariantCulture) : 0;
                            if (code == 92) { path = new DxfHatch.BoundaryPath { Type = (BoundaryPathType)(int)v }; h.BoundaryPaths.Add(path); }
                            else if (code == 73 && path is not null) path.PolylineData = new DxfHatch.BoundaryPath.Polyline(v == 1, []);
                            else if (code == 93) remaining = (int)v;
                            else if (code == 10 && path?.PolylineData is not null && remaining > 0) px = v;
                            else if (code == 20 && path?.PolylineData is not null && remaining > 0) { path.PolylineData.Vertices.Add(new Point2D(px, v)); remaining--; }
                        }
                        e = h;
                        break;
                    case "TEXT":
                        e = new WW.Cad.Model.Entities.DxfText(r.S(1), r.P(10), r.D(40))
                        {
                            AlignmentPoint2 = r.Has(11) ? r.P(11) : null, Rotation = r.D(50), WidthFactor = r.D(41, 1), Style = Style(7),
                            HorizontalAlignment = (TextHorizontalAlignment)r.I(72), VerticalAlignment = (TextVerticalAlignment)r.I(73),
                        };
                        break;
                    case "MTEXT":
                        var xa = r.P(11);
                        e = new DxfMText(r.S(1), r.P(10), r.D(40)) { ReferenceRectangleWidth = r.D(41), XAxis = new Vector3D(xa.X, xa.Y, xa.Z), AttachmentPoint = (AttachmentPoint)r.I(71, 1), Style = Style(7) };
                        break;
                    case "INSERT":
                        var ins = new DxfInsert { InsertionPoint = r.P(10), ScaleFactor = new Vector3D(r.D(41, 1), r.D(42, 1), r.D(43, 1)), Rotation = r.D(50) };
                        pendingInserts.Add((ins, r.S(2)));
                        e = ins;
                        break;
                    case "DIMENSION":
                        var style = model.CurrentDimensionStyle;
                        DxfDimension d = r.S(100) switch { "Aligned" => new DxfDimension.Aligned(style), "Diametric" => new DxfDimension.Diametric(style), _ => new DxfDimension.Linear(style) { Rotation = r.D(50) } };
                        pendingDimStyles.Add((d, r.S(3)));
                        d.Text = r.S(1); d.DimensionLineLocation = r.P(10); d.ExtensionLine1StartPoint = r.P(13); d.ExtensionLine2StartPoint = r.P(14);
                        d.TextMiddlePoint = r.P(11); d.UseTextMiddlePoint = r.I(71) == 1; d.TextRotation = r.D(53);
                        ReadDimStyle(r, d.DimensionStyleOverrides, model);
                        e = d;
                        break;
                    case "VIEWPORT":
                        var vpt = new DxfViewport { Center = r.P(10), Size = new Size2D(r.D(40), r.D(41)), ViewCenter = new Point2D(r.D(12), r.D(22)), ViewHeight = r.D(45, 1), Target = r.P(17) };
                        foreach (var n in r.All(341)) pendingLayers.Add((vpt, n));
                        e = vpt;
                        break;
                    case "ACAD_TABLE":
                        var t = new DxfTable(model.DefaultTableStyle) { InsertionPoint = r.P(10) };
                        t.ColumnCount = r.I(92); t.RowCount = r.I(91);
                        var rh = r.AllD(141); var cw = r.AllD(142); var texts = r.All(1).ToList();
                        for (int k = 0; k < t.Rows.Count; k++) t.Rows[k].Height = rh[k];
                        for (int k = 0; k < t.Columns.Count; k++) t.Columns[k].Width = cw[k];
                        for (int k = 0; k < texts.Count; k++) if (texts[k].Length > 0) t.Rows[k / t.Columns.Count].Cells[k % t.Columns.Count].Contents.Add(new DxfValueFormat.String(), texts[k]);
                        e = t;
                        break;
                    case "MULTILEADER": e = new DxfMLeader { Position = r.P(10), Content = new MLeaderContent { Content = new ContentText { Text = r.S(304) } }, TextStyle = Style(7) }; break;
                    default: messages.Add(new DxfMessage { Text = $"Unknown entity {r.Type}." }); return null;
                }
                var layerName = r.S(8, "0");
                if (!model.Layers.Contains(layerName)) model.Layers.Add(new DxfLayer(layerName));
                e.Layer = model.Layers[layerName];
                e.Color = ReadColor(r);
                if (r.Has(6) && model.LineTypes.Contains(r.S(6))) e.LineType = model.LineTypes[r.S(6)];
                e.Visible = r.I(60) == 0;
                target.Add(e);
                return e;
            }
        }
    }

    public class DxfReader
    {
        private readonly Stream stream;
        public DxfMessageCollection Messages { get; } = new();
        public DxfReader(Stream stream) { this.stream = stream; }
        /// <summary>
        /// WW.Cad's DxfReader also reads binary DXF, but this stub reads only group-code and value
        /// text. It throws InvalidDataException when a code line is not an integer or the last
        /// record is not EOF. Entity and table types it does not know are dropped, with a message
        /// added to Messages.
        /// </summary>
        public DxfModel Read() => DxfText.Read(stream, Messages);
        public static DxfModel Read(Stream stream) => new DxfReader(stream).Read();
    }

    /// <summary>Reads the stand-in's drawings; they are the same text as its DXF.</summary>
    public class DwgReader
    {
        private readonly Stream stream;
        public DxfMessageCollection Messages { get; } = new();
        public DwgReader(Stream stream) { this.stream = stream; }
        /// <summary>
        /// Real DWG files are binary, and WW.Cad's DwgReader decodes them; this stub parses the
        /// stream as DXF text, so a real DWG stream fails on its first line with
        /// InvalidDataException.
        /// </summary>
        public DxfModel Read() => DxfText.Read(stream, Messages);
        public static DxfModel Read(Stream stream) => new DwgReader(stream).Read();
    }

    public static class DxfWriter
    {
        /// <summary>
        /// The binary flag and the options are ignored here, so the output is always the ASCII text
        /// from DxfText.Write, while WW.Cad's DxfWriter writes binary DXF when binary is true.
        /// </summary>
        public static void Write(Stream stream, DxfModel model, bool binary, object? options) => DxfText.Write(stream, model);
        public static void Write(Stream stream, DxfModel model) => DxfText.Write(stream, model);
    }

    public static class DwgWriter
    {
        /// <summary>
        /// This writes the same DXF text as DxfWriter and ignores the options, while WW.Cad's
        /// DwgWriter writes the binary DWG format; only this stub's DwgReader reads the result
        /// back.
        /// </summary>
        public static void Write(Stream stream, DxfModel model, object? options) => DxfText.Write(stream, model);
    }

    /// <summary>Writes pages of a PDF document, each drawn from a model or a layout as lines and text.</summary>
    public class PdfExporter
    {
        private readonly Stream stream;
        private readonly PdfDocument document = new();
        /// <summary>
        /// WW.Cad's exporter uses this setting to decide whether fonts are embedded; this stub
        /// never reads it, and text always uses the one face from StandInFontResolver.
        /// </summary>
        public bool EmbedFonts { get; set; }
        public string Author { get => document.Info.Author; set => document.Info.Author = value; }

        public PdfExporter(Stream stream)
        {
            this.stream = stream;
            StandInFontResolver.Register();
        }

        /// <summary>Draws model space; the transform maps model coordinates to points from the lower-left corner.</summary>
        public void DrawPage(DxfModel model, GraphicsConfig config, Matrix4D transform, PaperSize paperSize)
            => Draw(model, config, paperSize, sink => { foreach (var e in model.Entities.Where(Plotted)) e.Draw(sink, transform, model); });

        /// <summary>Draws a paper-space layout: its own entities, and model space through its viewports.</summary>
        public void DrawPage(DxfModel model, GraphicsConfig config, Matrix4D transform, double lineWeightFactor, DxfLayout layout, object? viewports, PaperSize paperSize)
            => Draw(model, config, paperSize, sink => { foreach (var e in layout.Entities.Where(Plotted)) e.Draw(sink, transform, model); });

        /// <summary>
        /// Both DrawPage overloads draw only the entities that pass this test. The layout overload
        /// ignores lineWeightFactor and viewports and draws only the layout's own entities, so no
        /// model-space geometry appears inside viewports, which WW.Cad's exporter renders.
        /// </summary>
        private static bool Plotted(DxfEntity e) => e.Visible && (e.Layer is null || (e.Layer.Enabled && e.Layer.Plottable));

        private void Draw(DxfModel model, GraphicsConfig config, PaperSize paperSize, Action<IPrimitiveSink> draw)
        {
            var page = document.AddPage();
            page.Width = XUnit.FromPoint(paperSize.Width * 0.72);
            page.Height = XUnit.FromPoint(paperSize.Height * 0.72);
            using var gfx = XGraphics.FromPdfPage(page);
            draw(new Sink(gfx, page.Height.Point, config, model));
        }

        public void EndDocument()
        {
            if (document.PageCount == 0) document.AddPage();
            document.Save(stream, false);
        }

        private sealed class Sink(XGraphics gfx, double height, GraphicsConfig config, DxfModel model) : IPrimitiveSink
        {
            private XColor ToColor(EntityColor c)
            {
                if (config.PlotStyleManager is not null)
                {
                    var style = config.PlotStyleManager(new Owner(c), new DrawContext { Model = model });
                    if (style.OverrideColor is { } o) c = o;
                }
                // ByLayer and ByBlock colors come out black here; they are not resolved to the
                // layer's or the block reference's color as WW.Cad does. An override from the plot
                // style manager replaces the color before this test.
                return c.ColorType is ColorType.ByColor or ColorType.ByColorIndex ? XColor.FromArgb((c.Rgb >> 16) & 255, (c.Rgb >> 8) & 255, c.Rgb & 255) : XColors.Black;
            }
            private XPoint P(Point3D p) => new(p.X, height - p.Y);
            /// <summary>
            /// Every line is drawn with a fixed 0.5-point pen, with no line weight or line-type
            /// dash pattern, both of which WW.Cad's exporter applies.
            /// </summary>
            public void Line(Point3D a, Point3D b, EntityColor color) => gfx.DrawLine(new XPen(ToColor(color), 0.5), P(a), P(b));
            public void Text(string text, Point3D position, double h, double rotation, EntityColor color)
            {
                if (string.IsNullOrEmpty(text) || !(h > 0.5)) return;
                var font = new XFont(StandInFontResolver.FamilyName, h);
                var state = gfx.Save();
                var p = P(position);
                if (rotation != 0) gfx.RotateAtTransform(-rotation * 180 / System.Math.PI, p);
                gfx.DrawString(text, font, new XSolidBrush(ToColor(color)), p);
                gfx.Restore(state);
            }
        }

        private sealed class Owner(EntityColor color) : IPlotPropertyOwner
        {
            public EntityColor GetEntityColor(DrawContext context) => color;
        }
    }

    /// <summary>One TrueType face for all text, found among the machine's fonts.</summary>
    internal sealed class StandInFontResolver : IFontResolver
    {
        internal const string FamilyName = "StandInCad";
        private static readonly string[] Candidates =
        [
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", "/usr/share/fonts/dejavu/DejaVuSans.ttf",
            "/usr/share/fonts/TTF/DejaVuSans.ttf", @"C:\Windows\Fonts\arial.ttf", "/Library/Fonts/Arial.ttf",
        ];
        private static byte[]? face;

        internal static void Register()
        {
            lock (Candidates)
            {
                if (GlobalFontSettings.FontResolver is null) GlobalFontSettings.FontResolver = new StandInFontResolver();
            }
        }

        /// <summary>
        /// Every family, bold or italic request resolves to the one face from GetFont, so WW.Cad
        /// text styles and their font files have no effect on the PDF.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new(FamilyName);

        public byte[] GetFont(string faceName)
        {
            if (face is not null) return face;
            var path = Candidates.FirstOrDefault(File.Exists)
                ?? Directory.EnumerateFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).FirstOrDefault()
                ?? throw new FileNotFoundException("No TrueType font found for PDF text.");
            return face = File.ReadAllBytes(path);
        }
    }
}
