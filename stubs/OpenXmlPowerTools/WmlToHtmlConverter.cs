// Stand-in for OpenXmlPowerTools' WmlToHtmlConverter (not served here): a small working converter
// of a WordprocessingML body to XHTML over DocumentFormat.OpenXml. It renders paragraphs
// (alignment, indentation, spacing, heading levels), runs (bold, italic, underline, font, size,
// colour), list numbers computed from the numbering part, breaks, tabs, tables, and images through
// the settings' ImageHandler. Styles come from the style part (basedOn chain), then direct
// formatting; with FabricateCssClasses the CSS goes into generated classes, else inline.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace OpenXmlPowerTools
{
    /// <summary>
    /// One image of the document as handed to the ImageHandler.
    /// </summary>
    public class ImageInfo
    {
        public Bitmap Bitmap { get; set; }
        public XAttribute ImgStyleAttribute { get; set; }
        public string ContentType { get; set; }
        public string AltText { get; set; }
    }

    public class WmlToHtmlConverterSettings
    {
        public string PageTitle { get; set; }
        public string AdditionalCss { get; set; }
        public bool FabricateCssClasses { get; set; } = true;
        public string CssClassPrefix { get; set; } = "pt-";
        /// <summary>
        /// When set, text marked right-to-left or East Asian (which this converter does not lay
        /// out) raises an OpenXmlPowerToolsException.
        /// </summary>
        public bool RestrictToSupportedLanguages { get; set; }
        /// <summary>
        /// When set, a numbering format other than decimal, letters, roman, bullet or none raises an
        /// OpenXmlPowerToolsException; otherwise it is shown as decimal.
        /// </summary>
        public bool RestrictToSupportedNumberingFormats { get; set; }
        public Func<ImageInfo, XElement> ImageHandler { get; set; }
    }

    public static class WmlToHtmlConverter
    {
        public static XElement ConvertToHtml(WordprocessingDocument wordDoc, WmlToHtmlConverterSettings settings)
        {
            MainDocumentPart main = wordDoc.MainDocumentPart ?? throw new OpenXmlPowerToolsException("The document has no main part");
            var converter = new Converter(main, settings);
            var body = new XElement(Xhtml.body, main.Document?.Body?.ChildElements.SelectMany(converter.Block).ToList());
            return new XElement(Xhtml.html,
                new XElement(Xhtml.head,
                    new XElement(Xhtml.meta, new XAttribute(NoNamespace.charset, "UTF-8")),
                    new XElement(Xhtml.title, settings.PageTitle ?? string.Empty),
                    new XElement(Xhtml.style, converter.Css())),
                body);
        }

        private sealed class Converter(MainDocumentPart main, WmlToHtmlConverterSettings settings)
        {
            private readonly Dictionary<string, string> _classes = new();
            private readonly Dictionary<int, int?[]> _counters = new();

            public IEnumerable<XElement> Block(OpenXmlElement element)
            {
                switch (element)
                {
                    case Paragraph p:
                        yield return Paragraph(p);
                        break;
                    case Table t:
                        // Cells are written with no colspan or rowspan, so merged cells (gridSpan,
                        // vMerge) come out split, and table styles, borders and widths are
                        // dropped; the library maps spans to colspan and rowspan.
                        yield return new XElement(Xhtml.table, Attr("border-collapse:collapse;"),
                            t.Elements<TableRow>().Select(r => new XElement(Xhtml.tr,
                                r.Elements<TableCell>().Select(c => new XElement(Xhtml.td, Attr("vertical-align:top;"), c.ChildElements.SelectMany(Block).ToList())))));
                        break;
                    case SdtBlock sdt:
                        foreach (var inner in sdt.SdtContentBlock?.ChildElements.SelectMany(Block) ?? [])
                        {
                            yield return inner;
                        }
                        break;
                }
            }

            public string Css()
            {
                var css = new StringBuilder("span { white-space: pre-wrap; }\n");
                foreach (var pair in _classes)
                {
                    css.Append('.').Append(pair.Value).Append(" { ").Append(pair.Key).Append(" }\n");
                }
                return css.Append(settings.AdditionalCss).ToString();
            }

            private XElement Paragraph(Paragraph p)
            {
                // Only the style the paragraph names and its basedOn chain are applied. The
                // document defaults and the default paragraph style, which the library also
                // applies, are not, so an unstyled paragraph gets only its direct formatting.
                var styleChain = StyleChain(p.ParagraphProperties?.ParagraphStyleId?.Val?.Value);
                var pCss = new StringBuilder("margin:0;");
                int? outline = null;
                foreach (OpenXmlElement props in styleChain.Select(s => (OpenXmlElement)s.StyleParagraphProperties).Append(p.ParagraphProperties).Where(x => x != null))
                {
                    outline = props.GetFirstChild<OutlineLevel>()?.Val?.Value ?? outline;
                    ParagraphCss(props, pCss);
                }

                var name = outline is >= 0 and < 6 ? Xhtml.xhtml + ("h" + (outline + 1)) : Xhtml.p;
                var html = new XElement(name, Attr(pCss.ToString()));

                string label = NumberLabel(p.ParagraphProperties?.NumberingProperties, styleChain);
                if (label != null)
                {
                    html.Add(new XElement(Xhtml.span, label + "\t"));
                }

                var baseRunProps = styleChain.Select(s => (OpenXmlElement)s.StyleRunProperties).Where(x => x != null).ToList();
                // Runs inside hyperlinks, inserted text and other wrappers are flattened into the
                // paragraph as plain spans. A hyperlink therefore loses its target here, while the
                // library writes it as an a element.
                var runs = p.ChildElements.SelectMany(c => c is Run r ? [r] : c.Descendants<Run>());
                foreach (Run run in runs)
                {
                    var rCss = new StringBuilder();
                    // A run's character style (rStyle) is not looked up; only the paragraph style
                    // chain's run properties and the run's own are used. The library resolves
                    // character styles too.
                    foreach (OpenXmlElement props in baseRunProps.Append(run.RunProperties).Where(x => x != null))
                    {
                        RunCss(props, rCss);
                    }
                    AddRunContent(run, html, Attr(rCss.ToString()));
                }

                if (!html.Nodes().Any(n => n is XElement { Name.LocalName: not "span" } || (n is XElement e && e.Value.Length > 0)))
                {
                    html.Add("\u00A0");
                }
                return html;
            }

            private void AddRunContent(Run run, XElement html, XAttribute attr)
            {
                var text = new StringBuilder();
                void Flush()
                {
                    if (text.Length > 0)
                    {
                        html.Add(new XElement(Xhtml.span, attr, text.ToString()));
                        text.Clear();
                    }
                }

                foreach (OpenXmlElement child in run.ChildElements)
                {
                    switch (child)
                    {
                        case Text t:
                            text.Append(t.Text);
                            break;
                        case TabChar:
                            // A tab stays a literal tab character, kept by the pre-wrap rule in
                            // Css, so it does not line up with the document's tab stops; the
                            // library lays tabs out as measured spacing.
                            text.Append('\t');
                            break;
                        case Break:
                        case CarriageReturn:
                            Flush();
                            html.Add(new XElement(Xhtml.br));
                            break;
                        case Drawing d:
                            Flush();
                            html.Add(Image(d));
                            break;
                        case RunProperties rp when settings.RestrictToSupportedLanguages:
                            var lang = rp.GetFirstChild<Languages>();
                            if (!string.IsNullOrEmpty(lang?.Bidi?.Value) || !string.IsNullOrEmpty(lang?.EastAsia?.Value))
                            {
                                throw new OpenXmlPowerToolsException("Unsupported language: " + (lang.Bidi?.Value ?? lang.EastAsia?.Value));
                            }
                            break;
                    }
                }
                Flush();
            }

            private XElement Image(Drawing drawing)
            {
                string embed = drawing.Descendants<A.Blip>().FirstOrDefault()?.Embed?.Value;
                if (settings.ImageHandler == null || embed == null || main.GetPartById(embed) is not ImagePart part)
                {
                    return null;
                }

                var extent = drawing.Descendants<DW.Extent>().FirstOrDefault();
                var docPr = drawing.Descendants<DW.DocProperties>().FirstOrDefault();
                Bitmap bitmap;
                try
                {
                    using var stream = part.GetStream();
                    bitmap = new Bitmap(stream);
                }
                catch (Exception ex) when (ex is PlatformNotSupportedException or TypeInitializationException or ArgumentException)
                {
                    // No image codec on this platform, or not a bitmap format: the image is left out.
                    return null;
                }

                // Extents are in EMU, 12700 to the point.
                var style = extent == null ? null : new XAttribute(NoNamespace.style,
                    string.Format(CultureInfo.InvariantCulture, "width: {0}pt; height: {1}pt", (extent.Cx?.Value ?? 0) / 12700.0, (extent.Cy?.Value ?? 0) / 12700.0));
                return settings.ImageHandler(new ImageInfo
                {
                    Bitmap = bitmap,
                    ContentType = part.ContentType,
                    ImgStyleAttribute = style,
                    AltText = docPr?.Description?.Value ?? docPr?.Name?.Value,
                });
            }

            /// <summary>
            /// The paragraph's style and the styles it is based on, outermost base first.
            /// </summary>
            private List<Style> StyleChain(string styleId)
            {
                var styles = main.StyleDefinitionsPart?.Styles;
                var chain = new List<Style>();
                while (styleId != null && styles != null && chain.Count < 10)
                {
                    var style = styles.Elements<Style>().FirstOrDefault(s => s.StyleId?.Value == styleId);
                    if (style == null)
                    {
                        break;
                    }
                    chain.Insert(0, style);
                    styleId = style.BasedOn?.Val?.Value;
                }
                return chain;
            }

            private static void ParagraphCss(OpenXmlElement props, StringBuilder css)
            {
                var jc = props.GetFirstChild<Justification>()?.Val;
                if (jc != null)
                {
                    var v = jc.Value;
                    css.Append("text-align:").Append(v == JustificationValues.Center ? "center" : v == JustificationValues.Right || v == JustificationValues.End ? "right" : v == JustificationValues.Both ? "justify" : "left").Append(';');
                }

                var ind = props.GetFirstChild<Indentation>();
                if (ind != null)
                {
                    string left = ind.Left?.Value ?? ind.Start?.Value;
                    if (left != null)
                    {
                        css.Append("margin-left:").Append(Pt(left)).Append(';');
                    }
                    if (ind.Hanging?.Value != null)
                    {
                        css.Append("text-indent:-").Append(Pt(ind.Hanging.Value)).Append(';');
                    }
                    else if (ind.FirstLine?.Value != null)
                    {
                        css.Append("text-indent:").Append(Pt(ind.FirstLine.Value)).Append(';');
                    }
                }

                var spacing = props.GetFirstChild<SpacingBetweenLines>();
                if (spacing != null)
                {
                    if (spacing.Before?.Value != null)
                    {
                        css.Append("margin-top:").Append(Pt(spacing.Before.Value)).Append(';');
                    }
                    if (spacing.After?.Value != null)
                    {
                        css.Append("margin-bottom:").Append(Pt(spacing.After.Value)).Append(';');
                    }
                    if (spacing.Line?.Value != null && (spacing.LineRule == null || spacing.LineRule.Value == LineSpacingRuleValues.Auto)
                        && double.TryParse(spacing.Line.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double line))
                    {
                        css.Append("line-height:").Append((line / 240).ToString("0.###", CultureInfo.InvariantCulture)).Append(';');
                    }
                }
            }

            private static void RunCss(OpenXmlElement props, StringBuilder css)
            {
                static bool On(OnOffType t) => t != null && (t.Val == null || t.Val.Value);

                var bold = props.GetFirstChild<Bold>();
                if (bold != null)
                {
                    css.Append(On(bold) ? "font-weight:bold;" : "font-weight:normal;");
                }
                var italic = props.GetFirstChild<Italic>();
                if (italic != null)
                {
                    css.Append(On(italic) ? "font-style:italic;" : "font-style:normal;");
                }
                var underline = props.GetFirstChild<Underline>();
                if (underline != null)
                {
                    css.Append(underline.Val == null || underline.Val.Value != UnderlineValues.None ? "text-decoration:underline;" : "text-decoration:none;");
                }
                // Only the ASCII font is read; the library also chooses among the hAnsi, East
                // Asian and complex-script fonts by the text's script.
                var font = props.GetFirstChild<RunFonts>()?.Ascii?.Value;
                if (font != null)
                {
                    css.Append("font-family:'").Append(font).Append("';");
                }
                var size = props.GetFirstChild<FontSize>()?.Val?.Value;
                if (size != null && double.TryParse(size, NumberStyles.Float, CultureInfo.InvariantCulture, out double halfPoints))
                {
                    css.Append("font-size:").Append((halfPoints / 2).ToString("0.#", CultureInfo.InvariantCulture)).Append("pt;");
                }
                var color = props.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.Color>()?.Val?.Value;
                if (color != null && color != "auto")
                {
                    css.Append("color:#").Append(color).Append(';');
                }
            }

            /// <summary>
            /// The list label of a numbered paragraph ("A.", "2.", "·"), counting per numbering
            /// instance: a level counts up and restarts every deeper level. Null for no numbering.
            /// </summary>
            private string NumberLabel(NumberingProperties numPr, List<Style> styleChain)
            {
                numPr ??= styleChain.Select(s => s.StyleParagraphProperties?.NumberingProperties).LastOrDefault(n => n != null);
                int? numId = numPr?.NumberingId?.Val?.Value;
                var numbering = main.NumberingDefinitionsPart?.Numbering;
                if (numId is null or 0 || numbering == null)
                {
                    return null;
                }

                // Level overrides (lvlOverride, startOverride) on the numbering instance are
                // ignored here, so a restarted or reformatted list keeps the abstract definition's
                // numbering; the library honours them.
                int abstractId = numbering.Elements<NumberingInstance>().FirstOrDefault(n => n.NumberID?.Value == numId)?.AbstractNumId?.Val?.Value ?? -1;
                var abstractNum = numbering.Elements<AbstractNum>().FirstOrDefault(a => a.AbstractNumberId?.Value == abstractId);
                if (abstractNum == null)
                {
                    return null;
                }

                var levels = new Level[9];
                foreach (Level level in abstractNum.Elements<Level>())
                {
                    int index = level.LevelIndex?.Value ?? 0;
                    if (index is >= 0 and < 9)
                    {
                        levels[index] = level;
                    }
                }

                int ilvl = Math.Clamp(numPr.NumberingLevelReference?.Val?.Value ?? 0, 0, 8);
                if (levels[ilvl] == null)
                {
                    return null;
                }

                if (!_counters.TryGetValue(numId.Value, out var counters))
                {
                    _counters[numId.Value] = counters = new int?[9];
                }
                counters[ilvl] = counters[ilvl] + 1 ?? Start(levels[ilvl]);
                for (int deeper = ilvl + 1; deeper < 9; deeper++)
                {
                    counters[deeper] = null;
                }

                string text = levels[ilvl].LevelText?.Val?.Value ?? string.Empty;
                for (int i = 8; i >= 0; i--)
                {
                    string token = "%" + (i + 1);
                    if (text.Contains(token))
                    {
                        text = text.Replace(token, Format(counters[i] ?? Start(levels[i]), levels[i]?.NumberingFormat?.Val));
                    }
                }
                return text;
            }

            private static int Start(Level level) => level?.StartNumberingValue?.Val?.Value ?? 1;

            private string Format(int n, EnumValue<NumberFormatValues> format)
            {
                var f = format?.Value ?? NumberFormatValues.Decimal;
                if (f == NumberFormatValues.Decimal) return n.ToString(CultureInfo.InvariantCulture);
                if (f == NumberFormatValues.UpperLetter) return Letters(n);
                if (f == NumberFormatValues.LowerLetter) return Letters(n).ToLowerInvariant();
                if (f == NumberFormatValues.UpperRoman) return Roman(n);
                if (f == NumberFormatValues.LowerRoman) return Roman(n).ToLowerInvariant();
                if (f == NumberFormatValues.Bullet || f == NumberFormatValues.None) return string.Empty;
                if (settings.RestrictToSupportedNumberingFormats)
                {
                    throw new OpenXmlPowerToolsException("Unsupported numbering format: " + f);
                }
                return n.ToString(CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Word's letter numbering: A..Z, then AA..ZZ, then AAA...
            /// </summary>
            private static string Letters(int n)
            {
                if (n <= 0) return string.Empty;
                return new string((char)('A' + (n - 1) % 26), (n - 1) / 26 + 1);
            }

            private static string Roman(int n)
            {
                var sb = new StringBuilder();
                int[] values = [1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1];
                string[] numerals = ["M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I"];
                for (int i = 0; i < values.Length && n > 0; i++)
                {
                    for (; n >= values[i]; n -= values[i])
                    {
                        sb.Append(numerals[i]);
                    }
                }
                return sb.ToString();
            }

            /// <summary>
            /// Twentieths of a point to CSS points.
            /// </summary>
            private static string Pt(string twips) =>
                double.TryParse(twips, NumberStyles.Float, CultureInfo.InvariantCulture, out double t)
                    ? (t / 20).ToString("0.##", CultureInfo.InvariantCulture) + "pt"
                    : "0pt";

            private XAttribute Attr(string css)
            {
                if (string.IsNullOrEmpty(css))
                {
                    return null;
                }
                if (!settings.FabricateCssClasses)
                {
                    return new XAttribute(NoNamespace.style, css);
                }
                if (!_classes.TryGetValue(css, out string name))
                {
                    _classes[css] = name = (settings.CssClassPrefix ?? string.Empty) + (_classes.Count + 1).ToString("000000", CultureInfo.InvariantCulture);
                }
                return new XAttribute(NoNamespace.@class, name);
            }
        }
    }
}
