using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using QUANOTO.Platform.Drawing.Model;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Collections.Generic;
using WW.Drawing;
using WW.Math;

namespace QUANOTO.Platform.Drawing
{

    /// <summary>
    /// This class is a wrapper for <see cref="WW.Cad.IO.PdfExporter"/>, which converters CAD files to PDF.
    /// It's main purpose is to make that functionality more accessible for our purposes, and limit the
    /// complexity of knowing which methods can be used together, and not exposing those we don't want people using.
    /// This was primarily designed for use with <see cref="PdfCombiner"/>, but it can be used in a variety of ways.
    /// </summary>
    internal class CadToPdfConverter
    {

        // FIELDS
        readonly List<DrawingFile> DrawingFiles;
        static readonly string DefaultFontFilename;
        GraphicsConfig Config;
        PdfExporter Converter;
        MemoryStream Stream;
        readonly HashSet<string> TitleBlockNames = ["A Portrait", "A Landscape", "A Landscape Signature", "B Landscape", "B Landscape Signature"];
        // ENDFIELDS

        // CONSTRUCTORS

        static CadToPdfConverter()
        {
            // The fallback chain keeps Arial unless a helper font resolves to something else. ISO
            // CP EUR is preferred over Tw Cen MT.
            DefaultFontFilename = "Arial.ttf";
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
        /// Creates an instance of the <see cref="CadToPdfConverter"/> class. 
        /// It should be disposed of after the first use, as the configuration for <see cref="PdfExporter"/> can only be set once.
        /// That means using the same instance of this class to convert for multiple PDFs will generate PDFs with inconsistent settings.
        /// </summary>
        /// <param name="count">Specify the length of our <see cref="DrawingFiles"/> list, if known</param>
        CadToPdfConverter(int count)
        {
            DrawingFiles = new List<DrawingFile>(count);
            Initialize();
        }


        /// <inheritdoc cref="CadToPdfConverter(int)"/>
        internal CadToPdfConverter() : this(4) { }


        /// <inheritdoc cref="CadToPdfConverter(int)"/>
        /// <param name="drawing">See <seealso cref="AddDrawingFiles(IEnumerable{DrawingFile})"/> for the requirements for this parameter.</param>
        internal CadToPdfConverter(DrawingFile drawing) : this(1)
        {
            AddDrawingFile(drawing);
        }


        /// <inheritdoc cref="CadToPdfConverter(int)"/>
        /// <param name="drawings">See <seealso cref="AddDrawingFiles(IEnumerable{DrawingFile})"/> for the requirements for this parameter.</param>
        internal CadToPdfConverter(IEnumerable<DrawingFile> drawings) : this(drawings.Count())
        {
            AddDrawingFiles(drawings);
        }


        /// <inheritdoc cref="CadToPdfConverter(int)"/>
        /// <param name="drawings">See <seealso cref="AddDrawingFiles(IEnumerable{DrawingFile})"/> for the requirements for this parameter.</param>
        internal CadToPdfConverter(List<DrawingFile> drawings) : this(drawings.Count)
        {
            AddDrawingFiles(drawings);
        }

        // ENDCONSTRUCTORS

        // METHODS

        void SetDefaultPdfConfig()
        {
            // The preset is cloned so the settings below don't change the shared static instance.
            Config = (GraphicsConfig)GraphicsConfig.WhiteBackgroundCorrectForBackColor.Clone();
            Config.TryDrawingTextAsText = true;//otherwise they get drawn as line segments which is completely useless
            Config.DisplayLineTypeElementShapes = true;
            Config.BackColor = new ArgbColor(255, 255, 255);
            Config.NoOfArcLineSegments = 512;
            Config.NoOfSplineLineSegments = 512;
            Config.NodeSize = 0;
        }


        void Initialize()
        {
            DrawingEngine.Initialize();
            SetDefaultPdfConfig();
            Stream = new MemoryStream();
            Converter = new PdfExporter(Stream)
            {
                EmbedFonts = true,
                Author = "QUANOTO, Inc.",
            };
        }


        /// <summary>
        /// This ends the PDF and clears the exporter, stream and config. The converter can't
        /// produce a second PDF after this, because Converter is null.
        /// </summary>
        DrawingFile Finalize(Platform.Domain.Enum.DrawingTypes type)
        {
            Converter.EndDocument();
            var pdf = new DrawingFile(Stream.ToArray(), type, PlatformFileType.PDF);
            Reset();
            return pdf;
        }


        void Reset()
        {
            Converter = null;
            Stream = null;
            Config = null;
        }


        internal void AddDrawingFiles(IEnumerable<DrawingFile> drawings)
        {
            foreach (var drawing in drawings)
            {
                AddDrawingFile(drawing);
            }
        }


        internal void AddDrawingFile(DrawingFile drawing)
        {
            // Null and non-CAD drawings are dropped silently, so the page count can be lower than
            // the number of inputs.
            if (drawing?.IsCad == true)
            {
                DrawingFiles.Add(drawing);
            }
        }


        internal DrawingFile ConvertAndWrite(string outFilepath = null)
        {
            if (string.IsNullOrWhiteSpace(outFilepath))
            {
                outFilepath = PdfService.CreateTempFilepath(Platform.Domain.Enum.DrawingTypes.All, PlatformFileType.PDF);
            }
            // The full conversion runs before the file write, so an I/O failure loses the
            // in-memory result. Contents, not the file, is the source of FileName's data.
            var pdf = Convert();
            File.WriteAllBytes(outFilepath, pdf.Contents);
            pdf.FileName = outFilepath;
            return pdf;
        }


        internal DrawingFile Convert()
        {
            return Finalize(ConvertAddedDrawings());
        }


        Platform.Domain.Enum.DrawingTypes ConvertAddedDrawings()
        {
            var drawingTypes = Platform.Domain.Enum.DrawingTypes.None;
            foreach (DrawingFile drawingFile in DrawingFiles)                
            {
                drawingTypes |= drawingFile.DrawingType;
                // Part drawings keep their original colors. All other drawing types are blackened.
                bool checkEntities = drawingFile.DrawingType != Platform.Domain.Enum.DrawingTypes.PartDrawing;
                bool forceLandscape = drawingFile.DrawingType == Platform.Domain.Enum.DrawingTypes.ShopDrawing;
                var model = DrawingEngine.LoadDxfModel(drawingFile);
                AddDrawing(model, forceLandscape: forceLandscape, checkEntities: checkEntities);
            }
            if (DrawingFiles.Count > 0)
            {
                // The flags are masked to the All set only when at least one drawing was added. An
                // empty converter returns None.
                drawingTypes &= Platform.Domain.Enum.DrawingTypes.All;
            }
            return drawingTypes;
        }


        /// <summary>
        /// Add the specified <see cref="DxfModel"/> and paper space <see cref="DxfLayout"/> the ones added for rendering. Be
        /// careful with this one because it adds layouts in addition to other drawings that you've added but the layout
        /// just gets added to make a full page, not that you want to convert the layout.
        /// </summary>
        /// <param name="model">The Acad Model for the layout</param>
        /// <param name="layout">Layout to render</param>
        internal void AddDrawing(DxfModel model, DxfLayout layout)
        {
            AddPaperSpaceLayout(model, layout);
        }


        internal void AddDrawing(DxfModel model, Bounds3D bounds = null, bool forceLandscape = false, bool checkEntities = true)
        {
            // The first paper-space layout that has entities and is not named "Layout1" wins. If
            // there is none, the drawing is rendered from model space.
            DxfLayout paperSpaceLayout = model.Layouts.FirstOrDefault(l => l.PaperSpace && l.Name != "Layout1" && l.Entities.Any());
            if (paperSpaceLayout == null)
            {
                if (checkEntities)
                {
                    CheckEntities(model);
                }
                AddModel(model, bounds, forceLandscape);
            }
            else
            {
                // When the layout is one of the known title blocks, the colors are left alone.
                // Otherwise every non-title-block block is recolored to black.
                if (checkEntities && !TitleBlockNames.Contains(paperSpaceLayout.Name))
                {
                    CheckEntities(model);
                }
                AddPaperSpaceLayout(model, paperSpaceLayout);
            }
        }


        void CheckEntities(DxfModel model)
        {
            EntityColor black = EntityColor.CreateFromRgb(0);
            foreach (var block in model.Blocks)
            {
                if (!TitleBlockNames.Contains(block.Name))
                {
                    foreach (var entity in block.Entities)
                    {
                        // Only entities inside blocks are recolored. Entities placed directly in
                        // model space keep their color.
                        entity.Color = black;
                    }
                }
            }
        }


        void AddPaperSpaceLayout(DxfModel model, DxfLayout layout, bool prepModel = true)
        {
            if (prepModel)
            {
                PrepModel(model);
            }
            // Orientation comes from the layout's plot paper size, not from the drawn content. A
            // square paper size is treated as landscape.
            bool portrait = layout.PlotPaperSize.X < layout.PlotPaperSize.Y;
            Bounds2D plotBounds = layout.GetPlotAreaBounds();
            Bounds3D bounds3D = new Bounds3D();
            // If the plot area bounds are uninitialized, bounds3D stays empty and its corners are
            // used as the fit anchors regardless.
            if (plotBounds.Initialized)
            {
                bounds3D.Update((Point3D)plotBounds.Min);
                bounds3D.Update((Point3D)plotBounds.Max);
            }
            PaperSize paperSize;
            double xPrintOffset = 0;
            double yPrintOffset = 0;
            double scaleFactor = 1;
            if (portrait)
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.Letter);
                scaleFactor = 1.06;
                xPrintOffset = 0.025;
                yPrintOffset = -0.625;
            }
            else if ((Math.Abs(215.9 - layout.PlotPaperSize.Y)) < 40) // Letter measures to 215.9mm in height, allow some buffer
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.LetterRotated);
                scaleFactor = 1.06;
                xPrintOffset = -0.3;
                yPrintOffset = 0.025;
            }
            else
            {
                paperSize = PaperSizes.GetPaperSize(PaperKind.Ledger);
            }
            // PaperSize reports width and height in hundredths of an inch, so dividing by 100
            // gives inches and multiplying by 72 gives PDF points. Letter is 850 x 1100, which
            // gives 8.5 x 11 in, or 612 x 792 pt.
            var unitsX = (double)paperSize.Width / 100;
            var unitsY = (double)paperSize.Height / 100;
            Point3D from1 = bounds3D.Corner1;
            Point3D to1 = new Point3D(0, 0, 0);
            Point3D from2 = bounds3D.Corner2;
            Point3D to2 = new Point3D(unitsX * 72, unitsY * 72, 0);
            Point3D from3 = new Point3D(bounds3D.Center.X, bounds3D.Corner2.Y, 0);
            // Third anchor pins the top-center of the plot area to the horizontal middle of the
            // page, shifted by the offsets. On portrait letter, 8.5/2 + 0.025 = 4.275 in (307.8
            // pt) across, and 11 - 0.625 = 10.375 in (747 pt) up.
            Point3D to3 = new Point3D((unitsX / 2 + xPrintOffset) * 72, (unitsY + yPrintOffset) * 72, 0);

            Matrix4D scaleMatrix = DxfUtil.GetScaleTransform(from1, from2, from3, to1, to2, to3, out double plotScale);
            // The extra uniform scale is applied after the fit, so the page is scaled around the
            // PDF origin and not around the page center. With 1.06, content that was fitted to the
            // page ends up about 6% larger than the page. The printed offsets are set together
            // with this factor, so changing one means adjusting the other.
            scaleMatrix *= new Matrix4D(scaleFactor, 0, 0, 0,
                0, scaleFactor, 0, 0,
                0, 0, scaleFactor, 0,
                0, 0, 0, 1);

            // The plot scale from the fit is reduced to 30% before it is passed to DrawPage.
            Converter.DrawPage(model, Config, scaleMatrix, plotScale * 0.3, layout, null, paperSize);
        }


        void AddModel(DxfModel model, Bounds3D bounds = null, bool forceLandscape = false, bool prepModel = true)
        {
            if (prepModel)
            {
                PrepModel(model);
            }
            var transform = Matrix4D.Identity;
            DxfVPort vport = model.VPorts.GetActiveVPort();
            if (vport != null)
            {
                // A 1 by 1 target size is passed here, so only the viewport's view transform is
                // picked up, not a pixel-size scaling.
                transform *= vport.GetTransform(new Size2D(1, 1));
            }
            if (bounds == null)
            {
                var sizeCalculator = new BoundsCalculator();
                sizeCalculator.GetBounds(model, transform);
                bounds = sizeCalculator.Bounds;
            }
            // Content that is wider than it is tall, or exactly square, goes on landscape letter.
            // Shop drawings always go on landscape letter.
            PaperKind paperKind = forceLandscape || bounds.Delta.X >= bounds.Delta.Y ? PaperKind.LetterRotated : PaperKind.Letter;
            PaperSize paperSize = PaperSizes.GetPaperSize(paperKind);
            // The margin is in inches, 0.15 in = 10.8 pt on every side. The top-center anchor
            // keeps the drawing pinned to the top margin, centered horizontally.
            double border = 0.15;
            var unitsX = paperSize.Width / 100.0;
            var unitsY = paperSize.Height / 100.0;
            Point3D from1 = bounds.Corner1;
            Point3D to1 = new Point3D(new Vector3D(border, border, 0) * 72);
            Point3D from2 = bounds.Corner2;
            Point3D to2 = new Point3D(new Vector3D(unitsX - border, unitsY - border, 0) * 72);
            Point3D from3 = new Point3D(bounds.Center.X, bounds.Corner2.Y, 0);
            Point3D to3 = new Point3D(new Vector3D(unitsX / 2, unitsY - border, 0) * 72);
            // The active viewport transform is applied before the fit. That way the fit works on
            // the same space the bounds were measured in.
            Matrix4D scaleMatrix = DxfUtil.GetScaleTransform(from1, from2, from3, to1, to2, to3, out double plotScale) * transform;
            Converter.DrawPage(model, Config, scaleMatrix, paperSize);
        }


        static void PrepModel(DxfModel model)
        {
            // Convert to ttf fonts
            var textStyle = new DxfTextStyle("ECatPdfStandard", DefaultFontFilename);
            // The replacement text style must exist in the model before any style or entity is
            // pointed at it. The conversions below then rely on it being the current header text
            // style.
            model.TextStyles.Add(textStyle);
            if (HasShapeFontFilename(model.CurrentDimensionStyle))
            {
                model.CurrentDimensionStyle.TextStyle = textStyle;
            }
            // ConvertTextStyles swaps shape-font text onto this style, so it has to be set first.
            model.Header.CurrentTextStyle = textStyle;
            foreach (DxfTextStyle style in model.TextStyles)
            {
                ConvertTextStyleFontFilename(style);
            }
            foreach (DxfDimensionStyle dimStyle in model.DimensionStyles)
            {
                ConvertTextStyleFontFilename(dimStyle.TextStyle);
            }
            ConvertTextStyles(model);
            ConvertDimensionStyles(model);
            // Model-space inserts are searched recursively into their blocks. The loop after it
            // covers every block directly, so some blocks are processed twice. This is harmless,
            // because removing an already-removed code changes nothing.
            RemoveFontControlCodes(model, model.Entities);
            foreach (var block in model.Blocks)
            {
                ReplaceTextWithFontControlCodes(model, block);
            }
        }

        /// <summary>
        /// FONTS: We're going to avoid embedded font filenames (*.shx) to avoid the need of shape font 'inclusion'.
        ///        Unfortunately we know of no way to prevent the DXF model from containing such a reference (with a
        ///        currently loaded text style (for instance). This means we will need to change/update those font filename
        ///        references after loading.
        ///        This performs this update in a decent/fast way.
        ///        Note that we could (should) find all text markups \F{shxname|....;} with WB referencing the shape fonts
        ///        and update that 'font name'. This method does not. You should avoid using shape fonts in texts then.
        /// </summary>
        static void ConvertTextStyleFontFilename(DxfTextStyle style)
        {
            if (HasShapeFontFilename(style))
            {
                style.FontFilename = DefaultFontFilename;
            }
        }


        static void ConvertDimensionStyles(DxfModel model)
        {
            foreach (DxfEntity entity in model.Entities)
            {
                if (entity is DxfDimension dimension)
                {
                    if (HasShapeFontFilename(dimension.DimensionStyle))
                    {
                        dimension.DimensionStyle = model.CurrentDimensionStyle;
                    }
                }
            }
        }


        static void ConvertTextStyles(DxfModel model)
        {            
            List<DxfText> textEntities = [];
            List<DxfMText> multiLineEntities = [];
            foreach (DxfEntity entity in model.Entities)
            {
                if (entity is DxfText text)
                {
                    textEntities.Add(text);
                }
                else if (entity is DxfMText mtext)
                {
                    multiLineEntities.Add(mtext);
                }
            }
            foreach (var block in model.Blocks)
            {
                foreach (DxfEntity entity in block.Entities)
                {
                    if (entity is DxfText text)
                    {
                        textEntities.Add(text);
                    }
                    else if (entity is DxfMText mtext)
                    {
                        multiLineEntities.Add(mtext);
                    }
                }
            }
            foreach (DxfText text in textEntities)
            {
                if (HasShapeFontFilename(text.Style))
                {
                    text.Style = model.Header.CurrentTextStyle;
                }
            }
            foreach (DxfMText mtext in multiLineEntities)
            {
                if (HasShapeFontFilename(mtext.Style))
                {
                    mtext.Style = model.Header.CurrentTextStyle;
                }
            }
        }


        static void RemoveFontControlCodes(DxfModel model, DxfEntityCollection entities)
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
                else if (entity is DxfInsert insert)
                {
                    if (insert.Block != null)
                    {
                        RemoveFontControlCodes(model, insert.Block.Entities);
                    }
                }
            }
        }


        static void ReplaceTextWithFontControlCodes(DxfModel model, DxfBlock block)
        {
            RemoveFontControlCodes(model, block.Entities);
        }


        static void ReplaceTextWithFontControlCodes(DxfText text)
        {
            text.Text = text.Text.Replace(@"\Ftxt|c0;", "");
        }


        static void ReplaceTextWithFontControlCodes(DxfMText mtext)
        {
            mtext.Text = mtext.Text.Replace(@"\Ftxt|c0;", "");
            if (mtext.Text.Contains(@"\A1;"))
            {
                // A brace means inline formatting groups are present. Flattening through
                // SimplifiedText would drop them, so such text is left as it is.
                if (!mtext.Text.Contains('{')) //don't perform this operation on multi-line mtext that has formatting in the middle of it
                {
                    // Line breaks are normalized to \n, and stray spaces around them are trimmed,
                    // before they are rejoined as MText paragraph breaks (\P).
                    var text = mtext.SimplifiedText.Replace("\r\n", "\n").Replace(" \n ", "\n");
                    mtext.Text = string.Join(@"\P", text.Split('\n'));
                }
            }
        }


        static bool HasShapeFontFilename(DxfTextStyle style)
        {
            if (string.IsNullOrEmpty(style.FontFilename))
            {
                // An empty font filename means the CAD default, which is a shape font, so it gets
                // replaced too.
                return true; // default font is shape font!
            }
            string fontFilename = style.FontFilename.ToLower();
            // The comparison is case-insensitive because the name is lowercased first. "txt"
            // without an extension counts as a shape font as well.
            return fontFilename.EndsWith(".shx") || fontFilename == "txt";
        }


        static bool HasShapeFontFilename(DxfDimensionStyle style)
        {
            if (string.IsNullOrEmpty(style.TextStyle.FontFilename))
            {
                return true; // default font is shape font!
            }
            string fontFilename = style.TextStyle.FontFilename.ToLower();
            return fontFilename.EndsWith(".shx") || fontFilename == "txt";
        }
    }
    // ENDMETHODS
}
