/*
 * Turns CAD drawing files into PDF bytes with the WW.Cad PdfExporter, one page per drawing. The
 * static entry points drop unusable inputs and build a fresh converter for each drawing;
 * ConvertToPdf then merges the single-drawing PDFs through PdfService. Each instance creates a
 * graphics config, an exporter and a memory stream in its constructor, and Finalize ends the
 * document and nulls all three, so an instance can run Convert only once. For each model, the
 * first paper-space layout other than "Layout1" that has entities is plotted; if there is none,
 * model space is fitted to letter paper. Fonts and text control codes are normalized before each
 * page is drawn.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Platform.Extension;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace QUANOTO.Platform.Drawing
{
    // This converter works in WW's geometry, not in the platform's types of the same names.
    using Bounds2D = WW.Math.Bounds2D;
    using Bounds3D = WW.Math.Bounds3D;
    using Point3D = WW.Math.Point3D;
    using Size2D = WW.Math.Size2D;

    public class AutoCadDrawingToPdfConverter
    {
        /// <summary>
        /// The TrueType font that replaces shape fonts in PrepModel; the static constructor may
        /// swap it for a font name from CadFontHelper.
        /// </summary>
        private static readonly string DefaultFontFilename = "Arial.ttf";

        /// <summary>
        /// Takes the first CadFontHelper name that differs from "Arial.ttf", checking IsoCpEur
        /// before TwCenMT; if both equal "Arial.ttf", the default is kept.
        /// </summary>
        static AutoCadDrawingToPdfConverter()
        {
            if (CadFontHelper.FontFileNameIsoCpEur != "Arial.ttf")
            {
                DefaultFontFilename = CadFontHelper.FontFileNameIsoCpEur;
            }
            else if (CadFontHelper.FontFileNameTwCenMT != "Arial.ttf")
            {
                DefaultFontFilename = CadFontHelper.FontFileNameTwCenMT;
            }
        }

        /// <summary>
        /// Passed to DrawPage for paper-space layouts only, after being multiplied by the
        /// transform's scale factor.
        /// </summary>
        private const double PlotOffset = 0.3;
        /// <summary>
        /// Points per inch; paper dimensions in inches are multiplied by this to get PDF page
        /// coordinates.
        /// </summary>
        private const double Resolution = 72;

        /// <summary>
        /// Holds only non-null drawings whose IsCad flag is set, in the order they were added; each
        /// becomes one page.
        /// </summary>
        readonly List<DrawingFile> DrawingFiles;
        internal readonly FrozenSet<string> TitleBlockNames;

        /// <summary>
        /// Null when the converter comes from the internal constructors, and then
        /// ConvertAddedDrawings picks colour and orientation from each drawing's type.
        /// </summary>
        private readonly AutoCadToPdfConverterOptions Options;

        /// <summary>
        /// These three are created by Initialize and cleared by Reset, so they are non-null only
        /// between construction and the end of Convert.
        /// </summary>
        private GraphicsConfig GraphicsConfig;
        private PdfExporter Converter;
        private MemoryStream Stream;

        #region Constructors
        /// <summary>
        /// The count only sizes the drawing list. DrawingEngine.Initialize runs before any model is
        /// loaded.
        /// </summary>
        private AutoCadDrawingToPdfConverter(int count, AutoCadToPdfConverterOptions options = null)
        {
            TitleBlockNames = FrozenSet.Create<string>(["A Portrait", "A Landscape", "A Landscape Signature", "B Landscape", "B Landscape Signature"]);
            DrawingEngine.Initialize();
            DrawingFiles = new(count);
            Options = options;
            Initialize();
        }

        /// <summary>
        /// Starts with room for four drawings; callers add them later.
        /// </summary>
        internal AutoCadDrawingToPdfConverter() : this(4) { }

        internal AutoCadDrawingToPdfConverter(DrawingFile drawing) : this(1) => AddDrawingFile(drawing);

        /// <summary>
        /// Counts the sequence first to size the list, then adds each element.
        /// </summary>
        internal AutoCadDrawingToPdfConverter(IEnumerable<DrawingFile> drawings) : this(drawings.Count()) => AddDrawingFiles(drawings);

        internal AutoCadDrawingToPdfConverter(List<DrawingFile> drawings) : this(drawings.Count) => AddDrawingFiles(drawings);
        #endregion

        #region Private Methods
        /// <summary>
        /// Works on the Clone() result so the shared AcadLikeWithWhiteBackground preset is not
        /// edited. 512 segments per arc and spline keep curves smooth in the PDF, and NodeSize 0
        /// hides point nodes.
        /// </summary>
        internal static GraphicsConfig GetDefaultPdfGraphicsConfig()
        {
            var graphicsConfig = (GraphicsConfig)GraphicsConfig.AcadLikeWithWhiteBackground.Clone();
            graphicsConfig.TryDrawingTextAsText = true;
            graphicsConfig.DisplayLineTypeElementShapes = true;
            graphicsConfig.NoOfArcLineSegments = 512;
            graphicsConfig.NoOfSplineLineSegments = 512;
            graphicsConfig.NodeSize = 0;
            return graphicsConfig;
        }

        private void Initialize()
        {
            GraphicsConfig = GetDefaultPdfGraphicsConfig();

            Stream = new MemoryStream();

            // Every page drawn by this instance goes into this one stream, so a multi-drawing
            // converter produces a single multi-page PDF.
            Converter = new PdfExporter(Stream)
            {
                EmbedFonts = true,
                Author = "The Quanoto Group"
            };
        }

        /// <summary>
        /// EndDocument must run before ToArray, or the bytes would not be a finished PDF. Reset
        /// then nulls the exporter and config, which leaves the instance unusable for another
        /// conversion.
        /// </summary>
        private DrawingFile Finalize(DrawingTypes type)
        {
            Converter.EndDocument();

            DrawingFile drawingFile = new(Stream.ToArray(), type, PlatformFileType.Pdf);

            Reset();

            return drawingFile;
        }

        private void Reset()
        {
            Converter = null;
            Stream = null;
            GraphicsConfig = null;
        }
        #endregion

        #region Public Methods
        internal void AddDrawingFiles(IEnumerable<DrawingFile> drawings)
        {
            foreach (var d in drawings)
            {
                AddDrawingFile(d);
            }
        }

        /// <summary>
        /// Other inputs are silently ignored. Unlike CanConvertToPdf, this does not check
        /// HasContents.
        /// </summary>
        internal void AddDrawingFile(DrawingFile drawing)
        {
            if (drawing is not null && drawing.IsCad)
            {
                DrawingFiles.Add(drawing);
            }
        }

        /// <summary>
        /// A blank or whitespace path is replaced by a temp path. The PDF bytes are written there,
        /// and the returned file's FileName is set to that path.
        /// </summary>
        internal DrawingFile ConvertAndWrite(string filepath = null)
        {
            if (string.IsNullOrWhiteSpace(filepath))
            {
                filepath = PdfService.CreateTempFilepath(DrawingTypes.All, PlatformFileType.Pdf);
            }

            DrawingFile file = Convert();
            File.WriteAllBytes(filepath, file.Contents);
            file.FileName = filepath;
            return file;
        }

        private static bool CanConvertToPdf(DrawingFile file) => file is not null && file.IsCad && file.HasContents;

        /// <summary>
        /// Null throws, and an input with no convertible drawings gives an empty list. Each drawing
        /// gets its own single-use converter, so the output is one PDF per drawing, in input order.
        /// </summary>
        public static List<DrawingFile> ConvertToPdfs(List<DrawingFile> drawings, AutoCadToPdfConverterOptions options)
        {
            if (drawings is null)
            {
                throw new ArgumentNullException(nameof(drawings), $"Received null '{nameof(drawings)}'");
            }

            List<DrawingFile> cadDrawings = [.. drawings.Where(CanConvertToPdf)];
            if (cadDrawings.Count == 0)
            {
                return [];
            }

            List<DrawingFile> pdfDrawings = new(cadDrawings.Count);

            foreach (var drawing in cadDrawings)
            {
                var converter = new AutoCadDrawingToPdfConverter(1, options);
                converter.AddDrawingFile(drawing);
                pdfDrawings.Add(converter.Convert());
            }

            return pdfDrawings;
        }

        /// <summary>
        /// With no convertible drawings this returns a PDF-typed file with zero bytes instead of
        /// calling the combiner.
        /// </summary>
        public static DrawingFile ConvertToPdf(List<DrawingFile> drawings, AutoCadToPdfConverterOptions options)
        {
            if (drawings is null)
            {
                throw new ArgumentNullException(nameof(drawings), $"Received null '{nameof(drawings)}'");
            }

            List<DrawingFile> cadDrawings = [.. drawings.Where(CanConvertToPdf)];
            if (cadDrawings.Count == 0)
            {
                return new DrawingFile(Array.Empty<byte>(), PlatformFileType.Pdf);
            }

            List<DrawingFile> pdfDrawings = ConvertToPdfs(cadDrawings, options);
            return PdfService.CombinePdfDrawings(pdfDrawings);
        }

        public static DrawingFile ConvertToPdf(DrawingFile drawing, AutoCadToPdfConverterOptions options)
        {
            if (drawing is null)
            {
                throw new ArgumentNullException(nameof(drawing), $"Received null '{nameof(drawing)}'");
            }

            // Wraps the drawing in a one-item list so the filtering and combining rules above also
            // apply to a single file.
            return ConvertToPdf([drawing], options);
        }

        internal DrawingFile Convert() => Finalize(ConvertAddedDrawings());

        /// <summary>
        /// ORs every drawing's type into one flag set. If no drawings were added, the result stays
        /// None.
        /// </summary>
        private DrawingTypes ConvertAddedDrawings()
        {
            DrawingTypes drawingType = DrawingTypes.None;

            foreach (DrawingFile drawing in DrawingFiles)
            {
                drawingType |= drawing.DrawingType;

                bool forceMonoColor;
                bool forceLandscape = false;

                // When options are supplied, only the colour choice comes from them and landscape
                // is never forced. Without options, every type except Construction is plotted
                // monochrome, and ElectricalPrint is forced to landscape.
                if (Options is not null)
                {
                    forceMonoColor = Options.ConvertEntityColorsToBlack;
                }
                else
                {
                    forceMonoColor = drawing.DrawingType != DrawingTypes.Construction;
                    forceLandscape = drawing.DrawingType == DrawingTypes.ElectricalPrint;
                }

                DxfModel model = DrawingEngine.LoadDxfModel(drawing);
                AddDrawing(model, forceLandscape: forceLandscape, forceMonoColor: forceMonoColor);
            }

            // Masks the combined flags with All, dropping any bit outside that set.
            if (DrawingFiles.Count > 0)
            {
                drawingType &= DrawingTypes.All;
            }

            return drawingType;
        }

        /// <summary>
        /// Plots the given layout directly and leaves the config's PlotStyleManager as it already
        /// is.
        /// </summary>
        internal void AddDrawing(DxfModel model, DxfLayout layout)
        {
            AddPaperSpaceLayout(model, layout);
        }

        internal void AddDrawing(DxfModel model, Bounds3D bounds = null, bool forceLandscape = false, bool forceMonoColor = true)
        {
            // Picks the first paper-space layout that is not named "Layout1" and has entities; if
            // there is none, model space is plotted.
            DxfLayout layout = model.Layouts.FirstOrDefault(l => l.PaperSpace && l.Name != "Layout1" && l.Entities.Count > 0);
            if (layout is null)
            {
                // A null manager keeps each entity's own colours; the mono exchanger overrides
                // explicit colours.
                GraphicsConfig.PlotStyleManager = forceMonoColor ? PdfMonoColorExchanger.GetPlotStyle : null;
                AddModel(model, bounds, forceLandscape);
            }
            else
            {
                GraphicsConfig.PlotStyleManager = forceMonoColor ? PdfMonoColorExchanger.GetPlotStyle : null;
                AddPaperSpaceLayout(model, layout);
            }
        }

        private void AddPaperSpaceLayout(DxfModel model, DxfLayout layout)
        {
            PrepModel(model);

            // The page choice depends only on the layout's paper proportions and height. A
            // portrait layout uses Letter; a landscape one whose height is within 40 of 215.9 uses
            // LetterRotated, otherwise Ledger. For example, 279.4 by 215.9 gives LetterRotated,
            // while 431.8 by 279.4 (a difference of 63.5) gives Ledger.
            bool portrait = layout.PlotPaperSize.X < layout.PlotPaperSize.Y;

            Bounds2D bounds2D = layout.GetPlotAreaBounds();
            Bounds3D bounds = new();
            // The layout's plot area feeds the bounds only when it is initialized.
            if (bounds2D.Initialized)
            {
                bounds.Update(new Point3D(bounds2D.Min, 0));
                bounds.Update(new Point3D(bounds2D.Max, 0));
            }

            PaperSize paperSize;
            double tbOffsetX = 0;
            double tbOffsetY = 0;

            double scale = 1;

            if (portrait)
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.Letter);
            }
            else if (Math.Abs(215.9 - layout.PlotPaperSize.Y) < 40)
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.LetterRotated);
            }
            else
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.Ledger);
            }

            // PaperSize is in hundredths of an inch. Letter's 850 by 1100 becomes 8.5 by 11
            // inches, which is 612 by 792 points.
            double paperWidth = paperSize.Width / 100.0;
            double paperHeight = paperSize.Height / 100.0;

            var xcs_p1 = bounds.Corner1;
            Point3D pcs_p1 = new(0, 0, 0);
            var xcs_p2 = bounds.Corner2;
            var pcs_p2 = new Point3D(paperWidth * Resolution, paperHeight * Resolution, 0);

            // Anchors the top centre of the plot area to the top centre of the page.
            var xcs_origin = new Point3D(bounds.Center.X, bounds.Corner2.Y, 0);
            var pcs_origin = new Point3D((paperWidth / 2 + tbOffsetX) * Resolution, (paperHeight + tbOffsetY) * Resolution, 0);

            // Maps the drawing rectangle onto the page rectangle around the anchors and reports
            // the scale used in factor.
            Matrix4D plotTransform = DxfUtil.GetScaleTransform(
                xcs_p1, xcs_p2, xcs_origin,
                pcs_p1, pcs_p2, pcs_origin, out double factor);

            plotTransform *= new Matrix4D(scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, 1);

            Converter.DrawPage(model, GraphicsConfig, plotTransform, PlotOffset * factor, layout, null, paperSize);
        }

        /// <summary>
        /// The active viewport's transform is applied before measuring, so bounds computed here
        /// match what the viewport shows; caller-supplied bounds skip that measurement.
        /// </summary>
        private void AddModel(DxfModel model, Bounds3D bounds = null, bool forceLandscape = false)
        {
            PrepModel(model);

            Matrix4D vPortTransform = Matrix4D.Identity;

            DxfVPort activeVPort = model.VPorts.GetActiveVPort();
            if (activeVPort != null)
            {
                vPortTransform *= activeVPort.GetTransform(new Size2D(1, 1), 0, false);
            }

            if (bounds is null)
            {
                BoundsCalculator boundsCalculator = new();
                boundsCalculator.GetBounds(model, vPortTransform);
                bounds = boundsCalculator.Bounds;
            }

            PaperSize paperSize;
            // A square or wider drawing, or a forced one, goes on LetterRotated; a taller one goes
            // on Letter.
            if (forceLandscape || bounds.Delta.X >= bounds.Delta.Y)
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.LetterRotated);
            }
            else
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.Letter);
            }

            // A 0.15-inch margin on every side. On LetterRotated the target runs from (10.8, 10.8)
            // to (781.2, 601.2) points, with its anchor at (396, 601.2).
            double margin = 0.15;
            double paperWidth = paperSize.Width / 100.0;
            double paperHeight = paperSize.Height / 100.0;

            var xcs_p1 = bounds.Corner1;
            Point3D pcs_p1 = new((new Vector3D(margin, margin, 0)) * Resolution);
            var xcs_p2 = bounds.Corner2;
            Point3D pcs_p2 = new((new Vector3D(paperWidth - margin, paperHeight - margin, 0)) * Resolution);

            var xcs_origin = new Point3D(bounds.Center.X, bounds.Corner2.Y, 0);
            var pcs_origin = new Point3D((new Vector3D(paperWidth / 2, paperHeight - margin, 0)) * Resolution);

            // The viewport transform is multiplied onto the fitted page transform, so the page
            // mapping comes first and the view mapping second.
            Matrix4D plotTransform = DxfUtil.GetScaleTransform(
                xcs_p1, xcs_p2, xcs_origin,
                pcs_p1, pcs_p2, pcs_origin, out double factor) * vPortTransform;

            Converter.DrawPage(model, GraphicsConfig, plotTransform, paperSize);
        }
        #endregion

        #region Static Helpers
        /// <summary>
        /// Runs before every page. A new style with the default font becomes the current text style
        /// and the dimension text style, and shape-font styles are pointed at that font.
        /// </summary>
        private static void PrepModel(DxfModel model)
        {
            // define font we want to use by default
            DxfTextStyle style = new("ECatPdfStandard", DefaultFontFilename);
            model.TextStyles.Add(style);
            model.CurrentDimensionStyle.TextStyle = model.Header.CurrentTextStyle = style;
            // replace the following kind of fonts with our default font
            model.TextStyles
                .Where(HasShapeFontFilename)
                .ForEach(s => s.FontFilename = DefaultFontFilename);
            // the same for dimension styles
            model.DimensionStyles
                .Where(HasShapeFontFilename)
                .ForEach(s =>
                {
                    if (s.TextStyle is not null)
                    {
                        s.TextStyle.FontFilename = DefaultFontFilename;
                    }
                });

            // remove embedded font selection codes of texts
            RemoveFontControlCodes(model, model.Entities);
            // Block definitions are cleaned as well as model space, because RemoveFontControlCodes
            // only reaches block entities through inserts.
            model.Blocks
                .ForEach(b => RemoveFontControlCodes(model, b.Entities));
        }

        /// <summary>
        /// Recurses into each insert's block, so nested blocks are also stripped; other entity
        /// types are left alone.
        /// </summary>
        private static void RemoveFontControlCodes(DxfModel model, DxfEntityCollection entities)
        {
            foreach (DxfEntity entity in entities)
            {
                if (entity is DxfText text)
                {
                    ReplaceTextWithFontControlCodes(text);
                }
                else if (entity is DxfMText mtext)
                {
                    ReplaceTextWithFontControlCodes(mtext);
                }
                else if (entity is DxfInsert insert && insert.Block is not null)
                {
                    RemoveFontControlCodes(model, insert.Block.Entities);
                }
            }
        }

        private static void ReplaceTextWithFontControlCodes(DxfText text)
        {
            // Removes only this exact font-selection code; any other \F codes remain.
            text.Text = text.Text.Replace("\\Ftxt|c0;", "");
        }

        private static void ReplaceTextWithFontControlCodes(DxfMText mtext)
        {
            mtext.Text = mtext.Text.Replace("\\Ftxt|c0;", "");
            // on multilines which are bulleted, the line breaks are defined with spaces attached to them, and the linebreak code is
            // "\A1;". We remove the line breaks (replace them by "\P") and the spaces around them.
            if (mtext.Text.Contains("\\A1;") && !mtext.Text.Contains('{'))
            {
                // remove the space(s) around line breaks
                var text = mtext.SimplifiedText.Replace("\r\n", "\n").Replace(" \n ", "\n");
                // For example, "a \r\n b" becomes "a \n b", then "a\nb", then "a\Pb". Only a
                // single space on each side of a break is removed.
                mtext.Text = string.Join("\\P", text.Split('\n'));
            }
        }

        /// <summary>
        /// A missing font name counts as a shape font and so gets the default font. The check
        /// ignores case: names ending in ".shx", or exactly "txt", match.
        /// </summary>
        private static bool HasShapeFontFilename(DxfTextStyle style)
        {
            if (string.IsNullOrEmpty(style.FontFilename))
            {
                return true;
            }
            string file = style.FontFilename.ToLower();
            return file.EndsWith(".shx") || file == "txt";
        }

        /// <summary>
        /// A null TextStyle also counts as a match, but PrepModel skips null text styles, so
        /// nothing changes for it.
        /// </summary>
        private static bool HasShapeFontFilename(DxfDimensionStyle style)
        {
            return style.TextStyle is null || HasShapeFontFilename(style.TextStyle);
        }
        #endregion
    }

    public class AutoCadToPdfConverterOptions
    {
        /// <summary>
        /// Defaults to true. Once options are given, this flag alone decides monochrome, and no
        /// drawing is forced to landscape.
        /// </summary>
        public bool ConvertEntityColorsToBlack { get; set; } = true;
    }

    internal static class PdfMonoColorExchanger
    {
        /// <summary>
        /// Entities whose GetEntityColor type is ByColor or ByColorIndex are drawn in
        /// Color.Default; every other colour type keeps the default plot style.
        /// </summary>
        internal static IPlotStyle GetPlotStyle(IPlotPropertyOwner owner, DrawContext ctx)
        {
            if (owner.GetEntityColor(ctx).ColorType is ColorType.ByColor or ColorType.ByColorIndex)
            {
                return new OverrideColorPlotStyle(Color.Default, owner, ctx);
            }
            return new DefaultPlotStyle(owner, ctx);
        }
    }
}
