/*
 * Builds one CAD drawing in memory with the WW.Cad library and exports it as DXF bytes and,
 * optionally, as PDF pages. Source blocks come from a master model or a dictionary of per-block
 * master models, a details model, and a templates model. They are cloned into the working Model,
 * restyled to its text and dimension styles, and then inserted or handed back to the caller.
 * Initialize must run before any drawing, layout or block call, because nearly every member
 * dereferences Model, and CreatePdfDrawing needs a paper-space layout from AddPaperSpaceLayout.
 * Shared state includes the working Model, the current PaperSpace layout, the active layer, the
 * LayersToImport set that decides which layers survive, and cached model bounds that size the
 * paper-space viewport. Static helpers create entities, format MText codes, clone or filter
 * blocks, and load DXF or DWG bytes after a one-time library setup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using System.Threading;
using System.Text;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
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
    /// <summary>
    /// Holds one working model at a time: Initialize creates it and Reset drops it. The source
    /// models set by the constructors are readonly and stay for the engine's lifetime.
    /// </summary>
    internal sealed class DrawingEngine
    {
        /// <summary>
        /// Single source of master blocks. It is null when the dictionary constructor is used, and
        /// every master lookup checks MasterModels first.
        /// </summary>
        private readonly DxfModel MasterModel;
        /// <summary>
        /// Per-block source models keyed by block name. When non-null, it takes precedence over
        /// MasterModel in ContainsBlock, GetMasterBlockBounds, AddBlockFromMaster and CloneStyles.
        /// </summary>
        private readonly Dictionary<string, DxfModel> MasterModels;
        /// <summary>
        /// Source of the title-block templates that are cloned into each paper-space layout.
        /// </summary>
        internal readonly DxfModel TemplatesModel;
        /// <summary>
        /// Source for AddBlockFromDetails and GetDetailBlockBounds. Only the constructor taking
        /// three models sets it, so those methods need an engine built that way.
        /// </summary>
        private readonly DxfModel DetailsModel;

        /// <summary>
        /// Collects PDF pages through CreatePdfDrawing. It is null when PDFs were turned off in the
        /// constructor or after FinalizePdfDrawings has consumed it, and both PDF methods then do
        /// nothing.
        /// </summary>
        private AutoCadDrawingToPdfConverter PdfConverter;
        /// <summary>
        /// Flags of every drawing type added as a PDF page, combined with bitwise OR.
        /// </summary>
        private QUANOTO.Platform.Domain.Enum.DrawingTypes PdfType;

        /// <summary>
        /// The working model; null until Initialize runs and again after Reset.
        /// </summary>
        internal DxfModel Model { get; private set; }
        /// <summary>
        /// Layout that receives the title block, paper-space text and viewports; set by the
        /// AddPaperSpaceLayout overloads.
        /// </summary>
        internal DxfLayout PaperSpace { get; private set; }
        /// <summary>
        /// Title block cloned from TemplatesModel. When there is no LayoutTemplate, its name
        /// decides the extra title-block height used for the model viewport.
        /// </summary>
        internal DxfBlock TitleBlock { get; private set; }
        /// <summary>
        /// When set, the parameterless AddPaperSpaceLayout takes the name, block, orientation and
        /// margins from it, and the model viewport takes its margins, shifts and title-block
        /// height. When null, fixed values are used instead.
        /// </summary>
        internal LayoutTemplate LayoutTemplate;

        /// <summary>
        /// Chooses rotated Letter versus Letter only in the named AddPaperSpaceLayout overload; the
        /// template overload uses the template's orientation. Reset sets it back to true.
        /// </summary>
        internal bool IsLandscape = true;

        /// <summary>
        /// Extra fraction of the model height shown in the model viewport; 0.25 shows 125% of the
        /// bounds height.
        /// </summary>
        private double paperSpaceModelViewShrinkFactor = 0.25;
        internal double PaperSpaceModelViewShrinkFactor
        {
            get { return paperSpaceModelViewShrinkFactor; }
            // Clamps the value into [0, 0.3]: setting 0.5 stores 0.3, and setting -1 stores 0.
            set { paperSpaceModelViewShrinkFactor = Math.Max(0.0, Math.Min(0.3, value)); }
        }

        /// <summary>
        /// Layer names kept when blocks are cloned with layer filtering and when Finalize runs.
        /// Initialize replaces this set, and AddLayer adds to it.
        /// </summary>
        internal HashSet<string> LayersToImport = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// When true, AddBlockFromMaster rebuilds each cloned block's linear, aligned and diametric
        /// dimensions with the working dimension style.
        /// </summary>
        internal bool CloneBlockDimensions;
        /// <summary>
        /// Layer that AddModelEntity assigns to every entity it adds. Initialize sets it to layer
        /// 0; SetActiveLayer changes it.
        /// </summary>
        internal DxfLayer ActiveModelLayer;

        /// <summary>
        /// A case-sensitive set, which is why both spellings of DEFPOINTS are listed. Initialize
        /// copies these names into LayersToImport.
        /// </summary>
        internal static readonly FrozenSet<string> DefaultLayersToImport = FrozenSet.Create("0", "DEFPOINTS", "Defpoints");

        /// <summary>
        /// Selects layer-filtered block cloning and, in Finalize, removal of the layers missing
        /// from LayersToImport.
        /// </summary>
        internal bool UseLayersToImportOnBlockAddition = true;

        /// <summary>
        /// Font file set on the working text and dimension styles and on cloned block entities.
        /// </summary>
        internal string FontFilename = "iso.shx";

        /// <summary>
        /// Looks up the layer named "0" in the working model, so Model must exist.
        /// </summary>
        internal DxfLayer ModelLayerZero { get { return this.Model.Layers["0"]; } }

        /// <summary>
        /// Cached bounds; null means they have not been computed yet.
        /// </summary>
        private WW.Math.Bounds3D modelBounds;
        internal WW.Math.Bounds3D ModelBounds
        {
            // Computed on the first read and reused afterwards. Entities added after that read are
            // not included until the cache is set to null, as Reset does.
            get { if (modelBounds == null) { modelBounds = GetModelBounds(); } return modelBounds; }
            set { modelBounds = value; }
        }

        /// <summary>
        /// Bounds that position and size the model viewport. They come from the same GetModelBounds
        /// call as ModelBounds but are cached separately, so setting them changes only the viewport
        /// and not the zoom in Finalize.
        /// </summary>
        private WW.Math.Bounds3D modelPaperSpaceBounds;
        internal WW.Math.Bounds3D ModelPaperSpaceBounds
        {
            get { if (modelPaperSpaceBounds == null) { modelPaperSpaceBounds = GetModelBounds(); } return modelPaperSpaceBounds; }
            set { modelPaperSpaceBounds = value; }
        }

        /// <summary>
        /// The getter reads only the current dimension style's text-style font, while the setter
        /// writes the same value to three text styles so they stay in step.
        /// </summary>
        internal string DefaultFontFilename
        {
            get { return this.Model.CurrentDimensionStyle.TextStyle.FontFilename; }
            set
            {
                this.Model.CurrentDimensionStyle.TextStyle.FontFilename = value;
                this.Model.DefaultTextStyle.FontFilename = value;
                this.Model.Header.CurrentTextStyle.FontFilename = value;
            }
        }

        /// <summary>
        /// Mirrors the header's default text height; DrawMultilineText uses it when no height is
        /// given.
        /// </summary>
        internal double DefaultTextHeight
        {
            get { return this.Model.Header.TextHeightDefault; }
            set { this.Model.Header.TextHeightDefault = value; }
        }

        internal double DimensionTextHeight
        {
            get { return this.Model.CurrentDimensionStyle.TextHeight; }
            set { this.Model.CurrentDimensionStyle.TextHeight = value; }
        }

        internal FractionFormat DimensionFractionFormat
        {
            get { return this.Model.CurrentDimensionStyle.FractionFormat; }
            set { this.Model.CurrentDimensionStyle.FractionFormat = value; }
        }
        
        /// <summary>
        /// Clamps the value into [0, 1]: 1.5 becomes 1.0, and -0.1 becomes 0.
        /// </summary>
        internal double DimensionRounding
        {
            get { return this.Model.CurrentDimensionStyle.Rounding; }
            set { this.Model.CurrentDimensionStyle.Rounding = Math.Max(0.0, Math.Min(1.0, value)); }
        }

        internal DxfDimensionStyle DimensionStyle { get { return this.Model.CurrentDimensionStyle; } }

        internal EntityCloneOptions EntityCloneOptions;

        /// <summary>
        /// Base constructor that every other constructor chains to. Passing false leaves
        /// PdfConverter null, so no PDF work happens.
        /// </summary>
        internal DrawingEngine(bool createPdfs = true)
        {
            this.PdfConverter = createPdfs ? new AutoCadDrawingToPdfConverter() : null;
        }

        internal DrawingEngine(DxfModel master, DxfModel templates, bool createPdfs = true) : this(createPdfs)
        {
            this.MasterModel = master;
            this.TemplatesModel = templates;
        }

        internal DrawingEngine(DxfModel master, DxfModel templates, DxfModel details, bool createPdfs = true) : this(createPdfs)
        {
            this.MasterModel = master;
            this.TemplatesModel = templates;
            this.DetailsModel = details;
        }

        /// <summary>
        /// Loads both files straight into the readonly fields through out parameters, which a
        /// constructor may do. Every layer of each loaded model is enabled.
        /// </summary>
        internal DrawingEngine(QUANOTO.Platform.Drawing.Model.DrawingFile master, QUANOTO.Platform.Drawing.Model.DrawingFile templates, bool createPdfs = true) : this(createPdfs)
        {
            LoadDxfModel(master, out this.MasterModel);
            LoadDxfModel(templates, out this.TemplatesModel);
        }

        /// <summary>
        /// Uses one source model per block name instead of a single master; MasterModel stays null.
        /// </summary>
        internal DrawingEngine(Dictionary<string, DxfModel> blocks, QUANOTO.Platform.Drawing.Model.DrawingFile templates, bool createPdfs = true) : this(createPdfs)
        {
            this.MasterModels = blocks;
            LoadDxfModel(templates, out this.TemplatesModel);
        }

        /// <summary>
        /// Starts a new drawing: a fresh AutoCAD 2018 model, styles sized from the bounds, line
        /// types, layer 0 as the active layer, and the default import layers. Call this before any
        /// drawing or layout method.
        /// </summary>
        internal void Initialize(WW.Math.Bounds3D bounds = null)
        {
            this.Model = new DxfModel(DxfVersion.AutoCad2018);
            ConfigureNewModel(bounds);

            this.ActiveModelLayer = this.ModelLayerZero;
            // The new set uses the default case-sensitive comparer, replacing the case-insensitive
            // set from the field initializer. Layer names checked against it afterwards must
            // therefore match in case.
            var importLayers = new HashSet<string>();
            foreach (var name in DefaultLayersToImport) importLayers.Add(name);
            this.LayersToImport = importLayers;

            this.EntityCloneOptions = new EntityCloneOptions(this.FontFilename, false);

            // Removes the default layout, so only layouts added through AddPaperSpaceLayout appear
            // in the output.
            this.Model.Layouts.Remove("Layout1");
        }

        /// <summary>
        /// Creates the layout first because AddLayoutFromTemplates inserts the title block into
        /// PaperSpace.
        /// </summary>
        internal void AddPaperSpaceLayout(string layoutName, string templateBlockName)
        {
            this.AddAndConfigurePaperSpaceLayout(layoutName);
            this.AddLayoutFromTemplates(templateBlockName);
        }
        /// <summary>
        /// Requires LayoutTemplate to be set, since both steps read it.
        /// </summary>
        internal void AddPaperSpaceLayout()
        {
            this.AddAndConfigurePaperSpaceLayout();
            this.AddLayoutFromTemplates();
        }
        /// <summary>
        /// Adopts a prepared layout as it is and makes it active. No title block is added, and
        /// TitleBlock keeps whatever value it had before.
        /// </summary>
        internal void AddPaperSpaceLayout(DxfLayout layout)
        {
            this.PaperSpace = layout;
            this.Model.Layouts.Add(layout);
            this.Model.ActiveLayout = layout;
        }

        /// <summary>
        /// With the dictionary of source models, the check is the dictionary's key lookup.
        /// Otherwise the named and anonymous blocks of MasterModel are searched, ignoring case.
        /// </summary>
        internal bool ContainsBlock(string name)
        {
            if (this.MasterModels != null) return this.MasterModels.ContainsKey(name);
            return this.MasterModel.Blocks.Any(b => b.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)) ||
                this.MasterModel.AnonymousBlocks.Any(b => b.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Drops the working model, layout and cached bounds so Initialize can start another
        /// drawing. The source models, LayersToImport, active layer and PDF state are left as they
        /// are.
        /// </summary>
        internal void Reset()
        {
            this.Model = null;
            this.PaperSpace = null;
            this.IsLandscape = true;
            this.ModelBounds = null;
            this.ModelPaperSpaceBounds = null;
        }

        /// <summary>
        /// Produces the DXF output in this order: layer visibility, optional layer removal, zoom to
        /// the model bounds, paper space as the active layout, handle assignment, then
        /// serialization into memory.
        /// </summary>
        internal QUANOTO.Platform.Drawing.Model.DrawingFile Finalize(QUANOTO.Platform.Domain.Enum.DrawingTypes type)
        {
            // Disable/hide layers that weren't imported
            foreach (var layer in this.Model.Layers) layer.Enabled = this.LayersToImport.Contains(layer.Name);

            // Without this flag, layers missing from LayersToImport stay in the file, only
            // disabled.
            if (UseLayersToImportOnBlockAddition)
            {
                RemoveNonImportedLayers();
            }

            // Reads ModelBounds, which computes and caches the bounds on first use.
            this.Model.Zoom(this.ModelBounds);

            this.Model.ActiveLayout = this.PaperSpace;
            this.Model.Header.ShowModelSpace = false;
            // Assigns handles just before writing, after all entities have been added by the draw
            // and block methods.
            this.Model.SetHandles();

            // The stream is disposed when the method returns, after ToArray has copied its bytes.
            using var stream = new MemoryStream();
            DxfWriter.Write(stream, this.Model, true, null);
            return new QUANOTO.Platform.Drawing.Model.DrawingFile(stream.ToArray(), type, PlatformFileType.DxfAscii);
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift layers that have not been checked yet. A
        /// forward walk would skip the layer after each removed one.
        /// </summary>
        internal void RemoveNonImportedLayers()
        {
            for (int i = this.Model.Layers.Count - 1; i >= 0; i--)
            {
                if (!this.LayersToImport.Contains(this.Model.Layers[i].Name))
                {
                    this.Model.Layers.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Adds one PDF page of the current model. The two paper-space viewports are created only
        /// on the first call for a layout. The page covers the whole layout when bounds is null,
        /// and the given model area otherwise.
        /// </summary>
        internal void CreatePdfDrawing(QUANOTO.Platform.Domain.Enum.DrawingTypes type, WW.Math.Bounds3D bounds = null)
        {
            if (this.PdfConverter != null)
            {
                AddPaperSpaceLayoutViewports();
                // Applies the same preparation as Finalize, so the page shows the model with the
                // same zoom, active layout and handles.
                this.Model.Zoom(ModelBounds);
                this.Model.ActiveLayout = this.PaperSpace;
                this.Model.Header.ShowModelSpace = false;
                this.Model.SetHandles();

                if (bounds == null)
                {
                    this.PdfConverter.AddDrawing(this.Model, this.PaperSpace);
                }
                else
                {
                    this.PdfConverter.AddDrawing(this.Model, bounds, false, true);
                }

                // Type flags accumulate across calls, so adding pages of two different types sets
                // both bits.
                this.PdfType |= type;
            }
        }

        /// <summary>
        /// Returns null when PDFs are off or were already finalized. Otherwise it converts all
        /// collected pages into one file, labelled with the accumulated types minus Bom.
        /// </summary>
        internal QUANOTO.Platform.Drawing.Model.DrawingFile FinalizePdfDrawings()
        {
            if (this.PdfConverter == null) return null;

            // Clears only the Bom bit from the combined flags and leaves the others set.
            this.PdfType &= ~QUANOTO.Platform.Domain.Enum.DrawingTypes.Bom;

            var ret = this.PdfConverter.Convert();
            ret.DrawingType = this.PdfType;

            // Dropping the converter means later CreatePdfDrawing calls add nothing and a second
            // FinalizePdfDrawings returns null.
            this.PdfConverter = null;

            return ret;
        }

        #region HELPER

        //
        // NEW MODEL CONFIG
        //

        private void ConfigureNewModel(WW.Math.Bounds3D bounds)
        {
            // Sets lineweight display off, the spline segment count and point marker display on
            // the new model, before styles and line types are added.
            this.Model.Header.DisplayLineWeight = false;
            this.Model.Header.NumberOfSplineSegments = -1000;
            this.Model.Header.PointDisplayMode = PointDisplayMode.Marker;
            this.Model.SummaryInfo.Author = "Contoso Engineering";

            ConfigureModelStyles(bounds);
            AddModelLineTypes();
        }

        /// <summary>
        /// Sizes text from the drawing area: the bounds are taken in inches, and their XY area is
        /// converted to square feet, with smaller drawings getting smaller text. Without bounds, or
        /// at 300 ft² and above, text is 3.75, the default height 3.75, and table text 2.4375.
        /// </summary>
        private void ConfigureModelStyles(WW.Math.Bounds3D bounds)
        {
            double textHeight = 3.75;
            double defaultHeight = textHeight;
            double tableHeight = defaultHeight * 0.65;

            if (bounds != null)
            {
                // Example: 120 x 120 bounds give 14400 in². Divided by 144 that is 100 ft², which
                // is below 150, so the default height is 2.25, text 1.9125 and table text 1.4625.
                double area_sqft =
                    (bounds.Delta.X * bounds.Delta.Y) * // in2
                    (1.0 / 12.0 / 12.0); // in2 to ft2

                if (area_sqft < 150.0)
                {
                    defaultHeight = 2.25;
                    textHeight = defaultHeight * 0.85;
                    tableHeight = defaultHeight * 0.65;
                }
                else if (area_sqft < 300)
                {
                    // Example: 180 x 180 bounds give 225 ft², so the default height is 3.0, text
                    // 2.4 and table text 1.95.
                    defaultHeight = 3.0;
                    textHeight = defaultHeight * 0.8;
                    tableHeight = defaultHeight * 0.65;
                }

            }

            // Dimension spacing scales with textHeight. At 3.75, the extension offset is 0.5625,
            // the line increment and gap are both 2.0625, and the arrows are 3.375.
            this.Model.CurrentDimensionStyle.TextStyle.FixedHeight = textHeight;
            this.Model.CurrentDimensionStyle.TextStyle.FontFilename = this.FontFilename;
            this.Model.CurrentDimensionStyle.TextHeight = textHeight;
            // Lengths print as stacked fractions. When text and arrows do not fit, the dimension
            // line stays in place and a leader is added.
            this.Model.CurrentDimensionStyle.LinearUnitFormat = LinearUnitFormat.FractionalStacked;
            this.Model.CurrentDimensionStyle.FractionFormat = FractionFormat.Undefined;
            this.Model.CurrentDimensionStyle.ExtensionLineOffset = textHeight * 0.15;
            this.Model.CurrentDimensionStyle.DimensionLineIncrement = textHeight * 0.55;
            this.Model.CurrentDimensionStyle.DimensionLineGap = textHeight * 0.55;
            this.Model.CurrentDimensionStyle.DimensionLineExtension = 0;
            this.Model.CurrentDimensionStyle.ArrowSize = textHeight * 0.9;
            this.Model.CurrentDimensionStyle.ArrowsTextFit = ArrowsTextFitType.WithArrowsAndText;
            this.Model.CurrentDimensionStyle.TextMovement = TextMovement.KeepDimensionLineAndAddLeader;

            this.Model.Header.CurrentTextStyle.FontFilename = this.FontFilename;
            this.Model.Header.TextHeightDefault = defaultHeight;

            // Every table cell style gets the computed table height, shares the dimension style's
            // text style, and is centred, so table text uses the same font as dimensions.
            this.Model.DefaultTableStyle.DataCellStyle.TextHeight = tableHeight;
            this.Model.DefaultTableStyle.HeaderCellStyle.TextHeight = tableHeight;
            this.Model.DefaultTableStyle.TableCellStyle.TextHeight = tableHeight;
            this.Model.DefaultTableStyle.TitleCellStyle.TextHeight = tableHeight;
            this.Model.DefaultTableStyle.DataCellStyle.TextStyle = this.Model.CurrentDimensionStyle.TextStyle;
            this.Model.DefaultTableStyle.HeaderCellStyle.TextStyle = this.Model.CurrentDimensionStyle.TextStyle;
            this.Model.DefaultTableStyle.TableCellStyle.TextStyle = this.Model.CurrentDimensionStyle.TextStyle;
            this.Model.DefaultTableStyle.TitleCellStyle.TextStyle = this.Model.CurrentDimensionStyle.TextStyle;
            this.Model.DefaultTableStyle.DataCellStyle.CellAlignment = CellAlignment.MiddleCenter;
            this.Model.DefaultTableStyle.HeaderCellStyle.CellAlignment = CellAlignment.MiddleCenter;
            this.Model.DefaultTableStyle.TableCellStyle.CellAlignment = CellAlignment.MiddleCenter;
            this.Model.DefaultTableStyle.TitleCellStyle.CellAlignment = CellAlignment.MiddleCenter;
        }

        /// <summary>
        /// Adds three dashed line types. Each pattern is a dash followed by a gap half its length,
        /// written as a negative value: 5 then -2.5, 10 then -5, and 4 then -2.
        /// </summary>
        private void AddModelLineTypes()
        {
            double dashLen = 5;
            double odoLen = 10;
            double opdLen = 4;
            this.Model.LineTypes.Add(new DxfLineType("HIDDEN_H3V3SB", [dashLen, -dashLen * 0.5]));
            this.Model.LineTypes.Add(new DxfLineType("OPENING_RNE_RZ", [odoLen, -odoLen * 0.5]));
            this.Model.LineTypes.Add(new DxfLineType("OPENING_RND", [opdLen, -opdLen * 0.5]));
        }

        //
        // PAPER SPACE LAYOUT FROM TEMPLATES CONGIG
        //

        private void AddLayoutFromTemplates(string name)
        {
            // Registers the title-block text style before cloning, so the clone can assign it to
            // the block's text entities.
            this.Model.TextStyles.Add(new DxfTextStyle("TitleBlockStandard", CadFontHelper.FontFileNameTwCenMT));

            // The block name lookup ignores case, and a missing template block throws
            // InvalidOperationException.
            this.TitleBlock = DrawingEngine.CloneBlock(this.TemplatesModel, this.Model, name, this.Model.TextStyles["TitleBlockStandard"]);
            this.Model.Blocks.Add(this.TitleBlock);
            // Inserted at the paper-space origin, so the template block's own coordinates set its
            // position on the sheet.
            this.PaperSpace.Entities.Add(new DxfInsert(this.TitleBlock, WW.Math.Point3D.Zero));

            // First throws when no logo block named "QUANOTO_LOGO" or "QUANOTO" came in with the
            // title block; only hatch entities of the logo stay visible.
            foreach (var e in this.Model.Blocks.First(b => b.Name == "QUANOTO_LOGO" || b.Name == "QUANOTO").Entities)
            {
                if (!(e is DxfHatch)) e.Visible = false;
            }
        }

        /// <summary>
        /// Same steps as the named overload, but the block name comes from LayoutTemplate, which
        /// must be set.
        /// </summary>
        private void AddLayoutFromTemplates()
        {
            this.Model.TextStyles.Add(new DxfTextStyle("TitleBlockStandard", CadFontHelper.FontFileNameTwCenMT));

            this.TitleBlock = DrawingEngine.CloneBlock(this.TemplatesModel, this.Model, this.LayoutTemplate.BlockName, this.Model.TextStyles["TitleBlockStandard"]);
            this.Model.Blocks.Add(this.TitleBlock);
            this.PaperSpace.Entities.Add(new DxfInsert(this.TitleBlock, WW.Math.Point3D.Zero));

            foreach (var e in this.Model.Blocks.First(b => b.Name == "QUANOTO_LOGO" || b.Name == "QUANOTO").Entities)
            {
                if (!(e is DxfHatch)) e.Visible = false;
            }
        }

        /// <summary>
        /// Creates a Letter layout with 6.35 mm margins on every side, landscape when IsLandscape
        /// is set. Paper size and margins are given in millimetres, while PlotPaperUnits selects
        /// inches.
        /// </summary>
        private void AddAndConfigurePaperSpaceLayout(string name)
        {
            this.PaperSpace = new DxfLayout(name);
            this.Model.Layouts.Add(this.PaperSpace);
            this.PaperSpace.Name = name;
            this.PaperSpace.PlotLayoutFlags = PlotLayoutFlags.ScaleLineweights;
            this.PaperSpace.Options = 0;
            this.PaperSpace.PlotPaperSize = DrawingEngine.GetPaperSize_mm(this.IsLandscape ? System.Drawing.Printing.PaperKind.LetterRotated : System.Drawing.Printing.PaperKind.Letter);
            this.PaperSpace.PlotPaperUnits = PlotPaperUnits.PlotInInches;
            this.PaperSpace.PlotRotation = PlotRotation.None;
            double margin_mm = 6.35;
            this.PaperSpace.UnprintableMarginLeft = margin_mm;
            this.PaperSpace.UnprintableMarginRight = margin_mm;
            this.PaperSpace.UnprintableMarginTop = margin_mm;
            this.PaperSpace.UnprintableMarginBottom = margin_mm;
            this.PaperSpace.TabOrder = 1;
        }

        /// <summary>
        /// Template-driven variant: the name, orientation and each margin come from LayoutTemplate.
        /// </summary>
        private void AddAndConfigurePaperSpaceLayout()
        {
            this.PaperSpace = new DxfLayout(this.LayoutTemplate.Name);
            this.Model.Layouts.Add(this.PaperSpace);
            this.PaperSpace.Name = this.LayoutTemplate.Name;
            this.PaperSpace.PlotLayoutFlags = PlotLayoutFlags.ScaleLineweights;
            this.PaperSpace.Options = 0;
            PaperKind kind = this.LayoutTemplate.Orientation == LayoutOrientation.Landscape ? System.Drawing.Printing.PaperKind.LetterRotated : System.Drawing.Printing.PaperKind.Letter;
            this.PaperSpace.PlotPaperSize = DrawingEngine.GetPaperSize_mm(kind);
            this.PaperSpace.PlotPaperUnits = PlotPaperUnits.PlotInInches;
            this.PaperSpace.PlotRotation = PlotRotation.None;
            this.PaperSpace.UnprintableMarginLeft = this.LayoutTemplate.LeftMargin_mm;
            this.PaperSpace.UnprintableMarginRight = this.LayoutTemplate.RightMargin_mm;
            this.PaperSpace.UnprintableMarginTop = this.LayoutTemplate.TopMargin_mm;
            this.PaperSpace.UnprintableMarginBottom = this.LayoutTemplate.BottomMargin_mm;
            this.PaperSpace.TabOrder = 1;
        }

        /// <summary>
        /// Viewports are added only once per layout. A layout that already has any viewport,
        /// including one passed to AddPaperSpaceLayout(DxfLayout), is left alone.
        /// </summary>
        private void AddPaperSpaceLayoutViewports()
        {
            if (this.PaperSpace.Viewports.Any()) return;

            AddPaperSpaceLayoutPageViewport();
            AddPaperSpaceLayoutModelViewport();
        }

        /// <summary>
        /// Builds the sheet viewport in inches from the millimetre paper size, shrinks it by half
        /// the right and top margins, and centres it at half its size. Example: 279.4 x 215.9 mm
        /// with 6.35 mm margins is 11 x 8.5 in; removing 0.125 in from each gives 10.875 x 8.375
        /// in, centred at (5.4375, 4.1875).
        /// </summary>
        private void AddPaperSpaceLayoutPageViewport()
        {
            WW.Math.Size2D paperSize_in = new WW.Math.Size2D(PaperSpace.PlotPaperSize.X * 0.03937007874015748,
                PaperSpace.PlotPaperSize.Y * 0.03937007874015748);

            double unprintableRightMargin_in = PaperSpace.UnprintableMarginRight * 0.03937007874015748;
            double unprintableTopMargin_in = PaperSpace.UnprintableMarginTop * 0.03937007874015748;
            WW.Math.Size2D vpSize_in = new WW.Math.Size2D(paperSize_in.X - (unprintableRightMargin_in / 2),
                paperSize_in.Y - (unprintableTopMargin_in / 2));

            WW.Math.Point2D viewCenter = new WW.Math.Point2D(vpSize_in.X / 2, vpSize_in.Y / 2);

            WW.Math.Point3D center = new WW.Math.Point3D(viewCenter, 0);

            double viewHeight = vpSize_in.Y;

            // Reuses the layer named "Frozen" or creates it, then freezes it in this viewport so
            // entities on it are not shown there.
            var frozenLayer = this.Model.Layers.SingleOrDefault(l => l.Name == "Frozen");
            if (frozenLayer == null)
            {
                frozenLayer = new DxfLayer("Frozen");
                Model.Layers.Add(frozenLayer);
            }

            var viewPort = new DxfViewport()
            {
                ViewHeight = viewHeight,
                ViewCenter = viewCenter,
                Size = vpSize_in,
                Center = center,
                Target = new WW.Math.Point3D(0, 0, 0),
                PaperSpace = true,
                Visible = false
            };
            viewPort.FrozenLayers.Add(frozenLayer);
            PaperSpace.Viewports.Add(viewPort);
        }

        /// <summary>
        /// Places the model viewport between the side margins and above the title block. Its size
        /// comes from the paper, its view centre from ModelPaperSpaceBounds, and its view height
        /// from the bounds height plus the shrink factor.
        /// </summary>
        private void AddPaperSpaceLayoutModelViewport()
        {
            double leftMargin_mm;
            double vpShiftX_in;
            double vpShiftY_in;
            double shiftX_in = 0;
            double shiftY_in = 0;

            double titleBlockHeight_mm;
            // Without a template, fixed values apply, and a title block whose name contains
            // "Signature" adds 6.5 mm of height. TitleBlock must be set in this case.
            if (this.LayoutTemplate == null)
            {
                leftMargin_mm = 6.7;
                vpShiftX_in = vpShiftY_in = 0.021653543307086617;
                titleBlockHeight_mm = 26.4 + (this.TitleBlock.Name.Contains("Signature") ? 6.5 : 0.0);
            }
            else
            {
                leftMargin_mm = this.LayoutTemplate.LeftMargin_mm;
                // Shifts the template leaves empty default to 0.
                vpShiftX_in = this.LayoutTemplate.ModelPaperSpaceViewPortHorizontalShift_in ?? 0.0;
                vpShiftY_in = this.LayoutTemplate.ModelPaperSpaceViewPortVerticalShift_in ?? 0.0;
                shiftX_in = this.LayoutTemplate.ModelPaperSpaceHorizontalShift_in ?? 0.0;
                shiftY_in = this.LayoutTemplate.ModelPaperSpaceVerticalShift_in ?? 0.0;
                titleBlockHeight_mm = this.LayoutTemplate.HeightTitleBlock_mm;
            }
            double titleBlockHeight_in = titleBlockHeight_mm * 0.03937007874015748;

            // Example without a template on 279.4 x 215.9 mm: the width is 279.4 - 13.4 = 266.0 mm
            // and the height is 215.9 - 26.4 - 13.4 = 176.1 mm, about 10.472 x 6.933 in. The left
            // margin is used for both dimensions.
            double vpWidth_mm = this.PaperSpace.PlotPaperSize.X - (leftMargin_mm * 2.0);
            double vpHeight_mm = this.PaperSpace.PlotPaperSize.Y - titleBlockHeight_mm - (leftMargin_mm * 2.0);

            WW.Math.Size2D vpSize_in = new WW.Math.Size2D(vpWidth_mm * 0.03937007874015748, vpHeight_mm * 0.03937007874015748);

            double centerX_in = (vpSize_in.X * 0.5) + vpShiftX_in;
            // The centre is raised by the title-block height so the viewport sits above it. In the
            // example, centerY is about 3.467 + 1.039 plus the vertical shift.
            double centerY_in = (vpSize_in.Y * 0.5) + titleBlockHeight_in + vpShiftY_in;
            WW.Math.Point3D center = new WW.Math.Point3D(centerX_in, centerY_in, 0);

            // Model shifts are subtracted from the viewed centre, so a positive shift moves the
            // drawing right or up on the sheet.
            WW.Math.Point2D ModelViewCenter = new WW.Math.Point2D(this.ModelPaperSpaceBounds.Center.X + -shiftX_in, this.ModelPaperSpaceBounds.Center.Y + -shiftY_in);

            // The view height is the bounds height times (1 + shrink factor). A model 100 units
            // high with 0.25 shows 125 units, leaving room around it.
            var viewPort = new DxfViewport()
            {
                ViewHeight = this.ModelPaperSpaceBounds.Delta.Y * (1.0 + this.PaperSpaceModelViewShrinkFactor),
                ViewCenter = ModelViewCenter,
                PaperSpace = true,
                Center = center,
                Size = vpSize_in,
                Visible = true
            };
            PaperSpace.Viewports.Add(viewPort);
        }

        /// <summary>
        /// Bounds of the whole working model after applying the active VPort's view transform for a
        /// 1 x 1 size. With no active VPort, the identity transform is used.
        /// </summary>
        internal WW.Math.Bounds3D GetModelBounds()
        {
            var modelTranslation = WW.Math.Matrix4D.Identity;

            var activeVPort = this.Model.VPorts.GetActiveVPort();
            if (activeVPort != null)
                modelTranslation *= activeVPort.GetTransform(new WW.Math.Size2D(1.0, 1.0), 0.0, false);

            return GetModelBounds(this.Model, modelTranslation);
        }

        /// <summary>
        /// Returns the name unchanged when it is free. Otherwise it keeps the last character as an
        /// "_x" suffix, drops the last two characters, and tries the digits 2 to 9 in between.
        /// Example: "PANEL_A" gives prefix "PANEL" and suffix "_A", so "PANEL2_A" is tried first.
        /// It throws PlatformException when all eight names are taken, and names shorter than two
        /// characters make Substring throw.
        /// </summary>
        private string GetNextBlockName(string blockName)
        {
            if (!this.Model.Blocks.Contains(blockName)) return blockName;

            string test = null;
            var suffix = $"_{blockName.Last()}";
            var prefix = blockName.Substring(0, blockName.Length - 2);
            for (int i = 2; i < 10; i++)
            {
                test = $"{prefix}{i}{suffix}";
                if (!this.Model.Blocks.Contains(test)) break;
                test = null; // Indicate failure
            }

            if (test == null) throw new PlatformException("Could not create unique block name for " + blockName);

            return test;
        }

        /// <summary>
        /// The name is added to LayersToImport even when the layer already exists, so Finalize
        /// keeps it. The enable argument applies only to a newly created layer.
        /// </summary>
        internal void AddLayer(string name, bool enable = true)
        {
            if (!this.Model.Layers.Contains(name)) this.Model.Layers.Add(new DxfLayer(name) { Enabled = enable });
            this.LayersToImport.Add(name);
        }

        /// <summary>
        /// Adds the entity to model space and assigns the active layer, then returns the same
        /// entity so callers can keep configuring it.
        /// </summary>
        internal EntityT AddModelEntity<EntityT>(EntityT entity) where EntityT : DxfEntity
        {
            this.Model.Entities.Add(entity);
            if (this.ActiveModelLayer != null) entity.Layer = this.ActiveModelLayer;
            return entity;
        }

        /// <summary>
        /// Adds the entity to the current layout without a layer assignment; PaperSpace must be
        /// set.
        /// </summary>
        internal EntityT AddPaperSpaceEntity<EntityT>(EntityT entity) where EntityT : DxfEntity
        {
            this.PaperSpace.Entities.Add(entity);
            return entity;
        }

        /// <summary>
        /// A name that matches no layer leaves the current active layer in place instead of
        /// failing.
        /// </summary>
        internal void SetActiveLayer(string name)
        {
            name = name.ToLower(); // secret one letter tag on layer that was fetched from master file causes this to and up on a layer that has the same name but different caps...
            this.SetActiveLayer(this.Model.Layers.FirstOrDefault(l => l.Name.ToLower() == name));
        }

        internal void SetActiveLayer(DxfLayer layer)
        {
            // A non-null layer becomes the active layer; a null layer leaves the current one
            // active. The active layer is then enabled.
            if (layer != null) this.ActiveModelLayer = layer;
            if (this.ActiveModelLayer != null) this.ActiveModelLayer.Enabled = true;
        }

        /// <summary>
        /// With the dictionary, a name that is not a key throws KeyNotFoundException before the
        /// block search. Otherwise, a block missing from both collections throws
        /// InvalidOperationException.
        /// </summary>
        internal Bounds3D GetMasterBlockBounds(string blockName)
        {
            var model = this.MasterModels != null ? this.MasterModels[blockName] : this.MasterModel;
            var block = model.Blocks.FirstOrDefault(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            if (block == null) block = model.AnonymousBlocks.FirstOrDefault(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            if (block == null) throw new InvalidOperationException(String.Format(MissingBlockMessageFmt, blockName));
            return GetBlockBounds(model, block);
        }

        /// <summary>
        /// Searches named blocks only, ignoring case; First throws when no block matches.
        /// </summary>
        internal Bounds3D GetDetailBlockBounds(string blockName)
        {
            var block = this.DetailsModel.Blocks.First(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            return GetBlockBounds(this.DetailsModel, block);
        }

        /// <summary>
        /// Convenience overloads that default the position to the origin and the scale to one, then
        /// forward to the full overload.
        /// </summary>
        internal DxfInsert AddBlockFromMaster(string blockName) { return this.AddBlockFromMaster(Point3D.Zero, blockName, Point3D.One); }
        internal DxfInsert AddBlockFromMaster(Point3DC position, string blockName) { return this.AddBlockFromMaster(position.ToPoint3D(), blockName, Point3D.One); }
        internal DxfInsert AddBlockFromMaster(Point3D position, string blockName) { return this.AddBlockFromMaster(position, blockName, Point3D.One); }

        internal DxfInsert AddBlockFromMaster(Point3DC position, string blockName, Point3D scaleFactor) { return this.AddBlockFromMaster(position.ToPoint3D(), blockName, scaleFactor); }

        /// <summary>
        /// Clones a master block into the working model under a unique name, restyles it, and
        /// inserts it at the given position. The returned insert can be adjusted further.
        /// </summary>
        internal DxfInsert AddBlockFromMaster(Point3D position, string blockName, Point3D scaleFactor)
        {
            // Checked before choosing a source, so the dictionary indexer below always finds the
            // key.
            if (!this.ContainsBlock(blockName)) throw new DataNullException("Master drawing does not contain block '" + ExceptionHelper.EscapeEngineeringTerm(blockName) + "'");

            var model = this.MasterModels != null ? this.MasterModels[blockName] : this.MasterModel;
            DxfBlock block;
            if (UseLayersToImportOnBlockAddition)
            {
                // Layer filtering drops entities on layers not yet in LayersToImport, so AddLayer
                // must run before the block is added for its layers to survive.
                block = CloneBlock(model, this.Model, blockName, this.LayersToImport);
            }
            else
            {
                block = CloneBlock(model, this.Model, blockName);
            }
            // Renamed before being added, because GetNextBlockName checks the working model's
            // blocks. Adding "PANEL_A" twice yields "PANEL_A" and then "PANEL2_A".
            block.Name = GetNextBlockName(blockName);

            // Styling runs again with this engine's FontFilename; the clone's own styling used the
            // default font argument.
            ConfigureBlockEntitiesStylesAndColors(this.Model, block, this.FontFilename);

            var insert = new DxfInsert(block, ToWWPoint3D(position)) { ScaleFactor = new Vector3D(scaleFactor.X, scaleFactor.Y, scaleFactor.Z) };
            this.Model.Blocks.Add(block);
            this.Model.Entities.Add(insert);

            if (this.CloneBlockDimensions) Workaround_CloneBlockDimensions(block, position);

            // Only an X scale of exactly -1 counts as mirrored. The block's MText then gets
            // reversed axes, and its dimension text is replaced by new MText; other negative
            // factors skip this step.
            if (scaleFactor.X == -1)
            {
                Workaround_MirroredBlockMText(block);
                Workaround_MirroredBlockDimensionText(block);
            }

            return insert;
        }

        /// <summary>
        /// Checks existence ignoring case, then clones, renames and adds the block to the working
        /// model's block table. No insert is created, so the caller places the block.
        /// </summary>
        internal DxfBlock AddBlockFromDetails(string blockName)
        {
            var name = blockName.ToLower();
            if (!this.DetailsModel.Blocks.Any(b => b.Name.ToLower() == name)) throw new DataNullException("Details drawing does not contain block '" + ExceptionHelper.EscapeEngineeringTerm(blockName) + "'");

            DxfBlock block;
            if (UseLayersToImportOnBlockAddition)
            {
                block = CloneBlock(this.DetailsModel, this.Model, blockName, this.LayersToImport);
            }
            else
            {
                block = CloneBlock(this.DetailsModel, this.Model, blockName);
            }
            block.Name = GetNextBlockName(blockName);

            this.Model.Blocks.Add(block);

            return block;
        }

        /// <summary>
        /// Copies text and dimension styles whose names are missing, plus MLine styles, from each
        /// source model. Each source gets one clone context, resolved once after all of its styles
        /// are cloned.
        /// </summary>
        internal void CloneStyles()
        {
            if (this.MasterModels != null)
            {
                foreach (var model in this.MasterModels.Values)
                {
                    var context = new CloneContext(model, this.Model, ReferenceResolutionType.StandardReferences);

                    foreach (var s in model.TextStyles)
                    {
                        if (!this.Model.TextStyles.Contains(s.Name)) this.Model.TextStyles.Add(s.Clone(context) as DxfTextStyle);
                    }

                    foreach (var s in model.DimensionStyles)
                    {
                        if (!this.Model.DimensionStyles.Contains(s.Name)) this.Model.DimensionStyles.Add(s.Clone(context) as DxfDimensionStyle);
                    }
                    foreach (var s in model.MLineStyles)
                    {
                        if (!this.Model.MLineStyles.Contains(s)) this.Model.MLineStyles.Add(s.Clone(context) as DxfMLineStyle);
                    }

                    context.ResolveReferences();
                }
            }
            else
            {
                var context = new CloneContext(this.MasterModel, this.Model, ReferenceResolutionType.StandardReferences);

                foreach (var s in this.MasterModel.TextStyles)
                {
                    if (!this.Model.TextStyles.Contains(s.Name)) this.Model.TextStyles.Add(s.Clone(context) as DxfTextStyle);
                }

                foreach (var s in this.MasterModel.DimensionStyles)
                {
                    if (!this.Model.DimensionStyles.Contains(s.Name)) this.Model.DimensionStyles.Add(s.Clone(context) as DxfDimensionStyle);
                }
                foreach (var s in this.MasterModel.MLineStyles)
                {
                    if (!this.Model.MLineStyles.Contains(s)) this.Model.MLineStyles.Add(s.Clone(context) as DxfMLineStyle);
                }

                context.ResolveReferences();
            }
        }

        /// <summary>
        /// Model-space drawing wrappers: each builds an entity with a static Create method and adds
        /// it through AddModelEntity, so it lands on the active layer.
        /// </summary>
        internal void DrawRectangle(Point3D corner1, Point3D corner2, DxfLineType lineType = null)
        { AddModelEntity(DrawingEngine.CreateRectangle(corner1, corner2, lineType)); }

        internal void DrawRectangle(Point3D corner1, Point3D corner2, int colorRgb, DxfLineType lineType = null)
        { AddModelEntity(DrawingEngine.CreateRectangle(corner1, corner2, colorRgb, lineType)); }

        internal void DrawRectangle(Point3DC corner1, Point3DC corner2, DxfLineType lineType = null)
        { AddModelEntity(DrawingEngine.CreateRectangle(corner1, corner2, lineType)); }

        internal void DrawPolyline(IEnumerable<Point2D> vertices, bool closed)
        { AddModelEntity(DrawingEngine.CreatePolyline(vertices, closed)); }

        internal void DrawLine(Point3D start, Point3D end, DxfLineType lineType = null)
        { AddModelEntity(DrawingEngine.CreateLine(start, end, lineType)); }

        internal void DrawLine(Point3DC start, Point3DC end, DxfLineType lineType = null)
        { AddModelEntity(DrawingEngine.CreateLine(start, end, lineType)); }

        internal void DrawLine(Point3D start, Point3D end, int colorRgb, DxfLineType lineType = null)
        { AddModelEntity(DrawingEngine.CreateLine(start, end, colorRgb, lineType)); }

        internal void DrawCircle(Point3D center, double radius)
        { AddModelEntity(DrawingEngine.CreateCircle(center, radius)); }

        internal void DrawCircle(Point3DC center, double radius)
        { AddModelEntity(DrawingEngine.CreateCircle(center.ToPoint3D(), radius)); }

        internal void DrawCircle(Point3D center, double radius, int colorRgb)
        { AddModelEntity(DrawingEngine.CreateCircle(center, radius, colorRgb)); }
        
        internal void DrawCircle(Point3DC center, double radius, int colorRgb)
        { AddModelEntity(DrawingEngine.CreateCircle(center.ToPoint3D(), radius, colorRgb)); }

        internal void DrawPoint(Point3D location)
        { AddModelEntity(DrawingEngine.CreatePoint(location)); }

        internal void DrawPoint(Point3D location, int colorRgb)
        { AddModelEntity(DrawingEngine.CreatePoint(location, colorRgb)); }

        /// <summary>
        /// Returns the added text so callers can adjust it further.
        /// </summary>
        internal DxfText DrawText(string text, Point3D position, double height, TextHorizontalAlignment hAlign, TextVerticalAlignment vAlign)
        {
            var ret = CreateText(text, position, height, hAlign, vAlign);
            AddModelEntity(ret);
            return ret;
        }

        internal DxfText DrawText(string text, Point3D position, double height, int colorRgb, TextHorizontalAlignment hAlign, TextVerticalAlignment vAlign)
        {
            var ret = CreateText(text, position, height, colorRgb, hAlign, vAlign);
            AddModelEntity(ret);
            return ret;
        }

        /// <summary>
        /// A NaN height takes DefaultTextHeight, and a NaN angle keeps the default text direction.
        /// </summary>
        internal DxfMText DrawMultilineText(string text, Point3D position, AttachmentPoint attachment, double height = double.NaN, double angle_rad = double.NaN)
        {
            if (double.IsNaN(height)) height = DefaultTextHeight;
            var ret = CreateMultilineText(text, position, attachment, height, angle_rad);
            AddModelEntity(ret);
            return ret;
        }

        internal DxfMText DrawMultilineText(string text, Point3D position, double height = double.NaN, double angle_rad = double.NaN)
        {
            return this.DrawMultilineText(text, position, AttachmentPoint.MiddleCenter, height, angle_rad);
        }

        /// <summary>
        /// Forwards with no override text.
        /// </summary>
        internal void DrawLinearDimension(Point3D start, Point3D end, double offset = 10, bool moveTextFreely = true)
        {
            DrawLinearDimension(start, end, null, offset, moveTextFreely);
        }
        /// <summary>
        /// Orientation follows the points: equal X means vertical, and anything else is measured
        /// along X, so slanted points give their horizontal distance. Example: (0,0) to (0,40) is
        /// vertical with a measurement of 40.
        /// </summary>
        internal void DrawLinearDimension(Point3D start, Point3D end, string text = null, double offset = 10, bool moveTextFreely = true)
        {
            bool isVerticalDimension = start.X == end.X;
            double measurement = Math.Abs(isVerticalDimension ? start.Y - end.Y : start.X - end.X);
            // Rotation is zero for horizontal dimensions and pi/2 for vertical dimensions
            var dimension = CreateLinearDimension(this.Model.CurrentDimensionStyle, start, end, text, offset);

            if (moveTextFreely) Workaround_DimensionTextPosition(dimension, isVerticalDimension, measurement);
            AddModelEntity(dimension);
        }

        /// <summary>
        /// The measurement is the X distance, and the text repositioning runs only when
        /// moveTextFreely is true.
        /// </summary>
        internal void DrawHorizontalLinearDimension(Point3D start, Point3D end, Point3D measurementLocation, bool moveTextFreely = true)
        {
            double measurement = Math.Abs(start.X - end.X);
            var dimension = CreateLinearDimension(this.Model.CurrentDimensionStyle, start, end, measurementLocation);
            if (moveTextFreely) Workaround_DimensionTextPosition(dimension, false, measurement);
            AddModelEntity(dimension);
        }
        internal void DrawVerticalLinearDimension(Point3D start, Point3D end, Point3D measurementLocation, bool moveTextFreely = true)
        {
            double measurement = Math.Abs(start.Y - end.Y);
            var dimension = CreateLinearDimension(this.Model.CurrentDimensionStyle, start, end, measurementLocation);
            if (moveTextFreely) Workaround_DimensionTextPosition(dimension, true, measurement);
            AddModelEntity(dimension);
        }

        internal void DrawRectangle(Point3D corner1, Point3D corner2, int colorRgb)
        { AddModelEntity(DrawingEngine.CreateRectangle(corner1, corner2, colorRgb)); }

        internal void DrawRectangle(Point3D corner1, Point3D corner2, EntityColor color)
        { AddModelEntity(DrawingEngine.CreateRectangle(corner1, corner2, color)); }

        /// <summary>
        /// Solid fill with a null Pattern. The hatch boundary references a closed outline polyline,
        /// and both are added on the active layer with the outline visible.
        /// </summary>
        internal void DrawHatch(IEnumerable<Point2D> corners, EntityColor color)
        {
            var pts = corners.Select(c => new WW.Math.Point2D(c.X, c.Y)).ToArray();
            var outline = new DxfLwPolyline(pts) { Closed = true, LineType = null, };
            var hatch = new DxfHatch() { Pattern = null, Color = color };
            var path = new DxfHatch.BoundaryPath(){
                Type = BoundaryPathType.External | BoundaryPathType.Polyline | BoundaryPathType.Derived,
                PolylineData = new DxfHatch.BoundaryPath.Polyline(true, pts),
            };
            path.BoundaryObjects.Add(outline);
            hatch.BoundaryPaths.Add(path);
            AddModelEntity(outline);
            AddModelEntity(hatch);
        }

        /// <summary>
        /// Patterned fill. includeOutline only sets whether the boundary polyline is visible; the
        /// polyline is added either way because the boundary references it.
        /// </summary>
        internal void DrawHatch(IEnumerable<Point2D> corners, DxfPattern pattern, bool includeOutline = true)
        {
            var pts = corners.Select(c => new WW.Math.Point2D(c.X, c.Y)).ToArray();
            var outline = new DxfLwPolyline(pts) { Closed = true, LineType = null, Visible = includeOutline };
            var hatch = new DxfHatch() { Pattern = pattern};
            var path = new DxfHatch.BoundaryPath(){
                Type = BoundaryPathType.External | BoundaryPathType.Polyline | BoundaryPathType.Derived,
                PolylineData = new DxfHatch.BoundaryPath.Polyline(true, pts),
            };
            path.BoundaryObjects.Add(outline);
            hatch.BoundaryPaths.Add(path);
            AddModelEntity(outline);
            AddModelEntity(hatch);
        }

        /// <summary>
        /// Paper-space input is in millimetres and is converted to inches: position (25.4, 50.8)
        /// becomes (1, 2), and a height of 2.54 mm becomes 0.1 in. Z is set to 0.
        /// </summary>
        internal DxfText DrawPaperSpaceText(string text, Point3D position_mm, double height_mm, TextHorizontalAlignment hAlign)
        {
            Point3D position_in = new Point3D(position_mm.X * 0.03937007874015748, position_mm.Y * 0.03937007874015748, 0);
            double height_in = height_mm * 0.03937007874015748;
            return AddPaperSpaceEntity(CreateText(text, position_in, height_in, hAlign));
        }
        internal DxfText DrawPaperSpaceText(string text, Point3D position_mm, double height_mm)
        {
            return this.DrawPaperSpaceText(text, position_mm, height_mm, TextHorizontalAlignment.Left);
        }

        internal DxfText DrawPaperSpaceText(string text, Point3D position_mm, double height_mm, int colorRgb, TextHorizontalAlignment hAlign, TextVerticalAlignment vAlign)
        {
            Point3D position_in = new Point3D(position_mm.X * 0.03937007874015748, position_mm.Y * 0.03937007874015748, 0);
            double height_in = height_mm * 0.03937007874015748;
            return AddPaperSpaceEntity(CreateText(text, position_in, height_in, colorRgb, hAlign, vAlign));
        }

        /// <summary>
        /// The lines are joined with paragraph breaks, so each string becomes one paragraph.
        /// </summary>
        internal DxfMText DrawPaperSpaceMultilineText(IEnumerable<string> text, Point3D position_mm, double height_mm)
        {
            Point3D position_in = new Point3D(position_mm.X * 0.03937007874015748, position_mm.Y * 0.03937007874015748, 0);
            double height_in = height_mm * 0.03937007874015748;
            return AddPaperSpaceEntity(CreateMultilineText(text, position_in, height_in));
        }

        internal DxfMText DrawPaperSpaceMultilineText(IEnumerable<string> text, Point3D position_mm, double height_mm, AttachmentPoint attachment)
        {
            Point3D position_in = new Point3D(position_mm.X * 0.03937007874015748, position_mm.Y * 0.03937007874015748, 0);
            double height_in = height_mm * 0.03937007874015748;
            return AddPaperSpaceEntity(CreateMultilineText(text, position_in, height_in, attachment));
        }

        #endregion // HELPER

        #region HELPER (STATIC)
        //
        // ION HELPER CONVERSIONS (STATIC)
        //

        internal static WW.Math.Point2D ToWWPoint2D(Point2D point) { return new WW.Math.Point2D(point.X, point.Y); }
        /// <summary>
        /// Copies coordinates from the domain point types into the library's point type.
        /// </summary>
        internal static WW.Math.Point3D ToWWPoint3D(Point3D point) { return new WW.Math.Point3D(point.X, point.Y, point.Z); }
        internal static WW.Math.Point3D ToWWPoint3D(Point3DC point) { return new WW.Math.Point3D(point.X, point.Y, point.Z); }
        /// <summary>
        /// Null bounds give null.
        /// </summary>
        internal static WW.Math.Bounds3D ToWWBounds3D(Bounds3D bounds) { return bounds == null ? null : new WW.Math.Bounds3D(ToWWPoint3D(bounds.Min), ToWWPoint3D(bounds.Max)); }

        //
        // ENTITIES (STATIC)
        //

        internal static DxfCircle CreateCircle(Point3D center, double radius)
        {
            return new DxfCircle(ToWWPoint3D(center), radius);
        }

        internal static DxfCircle CreateCircle(Point3D center, double radius, int colorRgb)
        {
            return new DxfCircle(EntityColor.CreateFromRgb(colorRgb), ToWWPoint3D(center), radius);
        }

        internal static DxfLine CreateLine(Point3D start, Point3D end)
        {
            return new DxfLine(ToWWPoint3D(start), ToWWPoint3D(end));
        }

        internal static DxfLine CreateLine(Point3D start, Point3D end, DxfLineType type = null)
        {
            return new DxfLine(ToWWPoint3D(start), ToWWPoint3D(end)) { LineType = type };
        }

        internal static DxfLine CreateLine(Point3DC start, Point3DC end, DxfLineType type = null)
        {
            return CreateLine(new Point3D(start), new Point3D(end), type);
        }

        internal static DxfLine CreateLine(Point3D start, Point3D end, int colorRgb, DxfLineType type = null)
        {
            return new DxfLine(EntityColor.CreateFromRgb(colorRgb), ToWWPoint3D(start), ToWWPoint3D(end)) { LineType = type };
        }

        /// <summary>
        /// Places the dimension line at the midpoint, shifted by offset: to the right for vertical
        /// dimensions and upward for horizontal ones. Example: (0,0) to (0,40) with offset 10 gives
        /// location (10,20) and rotation pi/2.
        /// </summary>
        internal static DxfDimension.Linear CreateLinearDimension(DxfDimensionStyle style, Point3D start, Point3D end, string text = null, double offset = 10)
        {
            bool isVerticalDimension = start.X == end.X;
            Point3D measurementLocation = start.GetMidpoint(end);
            double rotation;
            if (isVerticalDimension)
            {
                measurementLocation.X += offset;
                rotation = System.Math.PI / 2.0;
            }
            else
            {
                measurementLocation.Y += offset;
                rotation = 0.0;
            }
            var dimension = new DxfDimension.Linear(style)
            {
                DimensionLineLocation = ToWWPoint3D(measurementLocation),
                ExtensionLine1StartPoint = ToWWPoint3D(start),
                ExtensionLine2StartPoint = ToWWPoint3D(end),
                Rotation = rotation,
            };
            // Override text applies only when it is non-empty and does not parse as a number.
            // "TYP" replaces the measured value, while "40" is ignored and the computed
            // measurement shows.
            if (!string.IsNullOrEmpty(text) && !double.TryParse(text, out double temp))
            {
                dimension.Text = text;
            }
            return dimension;
        }
        /// <summary>
        /// Uses an explicit location and rotation, with no offset logic.
        /// </summary>
        internal static DxfDimension.Linear CreateLinearDimension(DxfDimensionStyle style, Point3D start, Point3D end, Point3D measurementLocation, double rotation_rad)
        {
            return new DxfDimension.Linear(style)
            {
                DimensionLineLocation = ToWWPoint3D(measurementLocation),
                ExtensionLine1StartPoint = ToWWPoint3D(start),
                ExtensionLine2StartPoint = ToWWPoint3D(end),
                Rotation = rotation_rad
            };
        }
        /// <summary>
        /// Leaves the rotation at the library default.
        /// </summary>
        internal static DxfDimension.Linear CreateLinearDimension(DxfDimensionStyle style, Point3D start, Point3D end, Point3D measurementLocation)
        {
            return new DxfDimension.Linear(style)
            {
                DimensionLineLocation = ToWWPoint3D(measurementLocation),
                ExtensionLine1StartPoint = ToWWPoint3D(start),
                ExtensionLine2StartPoint = ToWWPoint3D(end),
            };
        }

        internal static DxfMText CreateMultilineText(string text, Point3D pos, double height)
        {
            return new DxfMText(text, ToWWPoint3D(pos), height);
        }

        internal static DxfMText CreateMultilineText(string text, Point3D pos, double height, AttachmentPoint attachment)
        {
            return new DxfMText(text, ToWWPoint3D(pos), height) { AttachmentPoint = attachment };
        }

        /// <summary>
        /// NaN arguments mean "leave unset": the height stays at the library default, and XAxis is
        /// set only when an angle in radians is given.
        /// </summary>
        internal static DxfMText CreateMultilineText(string text, Point3D pos, AttachmentPoint attachment, double height = double.NaN, double angle_rad = double.NaN)
        {
            var ret = new DxfMText(text, ToWWPoint3D(pos));
            if (!double.IsNaN(angle_rad)) ret.XAxis = WW.Math.Vector3D.FromAngle(angle_rad);
            if (!double.IsNaN(height)) ret.Height = height;
            ret.AttachmentPoint = attachment;
            return ret;
        }

        internal static DxfMText CreateMultilineText(string text, Point3D pos, double height = double.NaN, double angle_rad = double.NaN)
        {
            var ret = new DxfMText(text, ToWWPoint3D(pos));
            if (!double.IsNaN(angle_rad)) ret.XAxis = WW.Math.Vector3D.FromAngle(angle_rad);
            if (!double.IsNaN(height)) ret.Height = height;
            return ret;
        }

        internal static DxfMText CreateMultilineText(IEnumerable<string> text, Point3D pos, double height, AttachmentPoint attachment)
        {
            // Example: ["A","B"] becomes "A\PB".
            return CreateMultilineText(String.Join(NewParagraph, text), pos, attachment, height);
        }

        internal static DxfMText CreateMultilineText(IEnumerable<string> text, Point3D pos, double height = double.NaN, double angle_rad = double.NaN)
        {
            return CreateMultilineText(String.Join(NewParagraph, text), pos, height, angle_rad);
        }

        internal static DxfPoint CreatePoint(Point3D location)
        {
            return new DxfPoint(ToWWPoint3D(location));
        }

        internal static DxfPoint CreatePoint(Point3D location, int colorRgb)
        {
            return new DxfPoint(EntityColor.CreateFromRgb(colorRgb), ToWWPoint3D(location));
        }

        /// <summary>
        /// When both colours are given, the EntityColor wins over the RGB value. With neither, the
        /// polyline keeps its default colour.
        /// </summary>
        internal static DxfLwPolyline CreatePolyline(IEnumerable<Point2D> vertices, bool closed, int? colorRgb = null, EntityColor? color = null, DxfLineType lineType = null)
        {
            var polyline = new DxfLwPolyline(vertices.Select(v => ToWWPoint2D(v))) { Closed = closed, LineType = lineType };
            if (color.HasValue) polyline.Color = color.Value;
            else if (colorRgb.HasValue) polyline.Color = EntityColor.CreateFromRgb(colorRgb.Value);
            return polyline;
        }

        /// <summary>
        /// Vertices go around the perimeter, c1, (c1.X,c2.Y), c2, (c2.X,c1.Y), and the polyline is
        /// closed; Z is dropped.
        /// </summary>
        internal static DxfLwPolyline CreateRectangle(Point3D corner1, Point3D corner2, DxfLineType lineType = null, int? colorRgb = null, EntityColor? color = null)
        {
            var corners = new Point2D[]
            {
                new Point2D(corner1.X, corner1.Y),
                new Point2D(corner1.X, corner2.Y),
                new Point2D(corner2.X, corner2.Y),
                new Point2D(corner2.X, corner1.Y),
            };
            return CreatePolyline(corners, true, colorRgb, color, lineType);
        }

        internal static DxfLwPolyline CreateRectangle(Point3D corner1, Point3D corner2, int colorRgb, DxfLineType lineType = null)
        {
            return CreateRectangle(corner1, corner2, lineType, colorRgb);
        }

        internal static DxfLwPolyline CreateRectangle(Point3D corner1, Point3D corner2, EntityColor color, DxfLineType lineType = null)
        {
            return CreateRectangle(corner1, corner2, lineType, color: color);
        }

        internal static DxfLwPolyline CreateRectangle(Point3DC corner1, Point3DC corner2, DxfLineType lineType = null)
        {
            return CreateRectangle(corner1.ToPoint3D(), corner2.ToPoint3D(), lineType);
        }

        /// <summary>
        /// Builds a frame: four filled bands of the given thickness along the left, top, right and
        /// bottom edges, plus an outline. The bands assume corner1 is lower-left and corner2
        /// upper-right. Example: (0,0) and (10,5) with thickness 1 give a left band (0,0)-(1,5) and
        /// a bottom band (0,0)-(10,1).
        /// </summary>
        internal static List<DxfEntity> CreateRectangle(Point3D corner1, Point3D corner2, double thickness)
        {
            var lines = new List<DxfEntity>(5)
            {
                CreateSolid(corner1, new Point3D(corner1.X + thickness, corner2.Y, 0.0)),
                CreateSolid(new Point3D(corner1.X, corner2.Y - thickness, 0.0), corner2),
                CreateSolid(new Point3D(corner2.X - thickness, corner1.Y, 0.0), corner2),
                CreateSolid(corner1, new Point3D(corner2.X, corner1.Y + thickness, 0.0)),
                CreateRectangle(corner1, corner2),
            };
            return lines;
        }

        /// <summary>
        /// Fills the axis-aligned rectangle between two corners with a DXF SOLID. The corners' Z
        /// values are not kept, because the corner list puts every point at Z 0.
        /// </summary>
        internal static DxfSolid CreateSolid(Point3D corner1, Point3D corner2)
        {
            var solid = new DxfSolid();
            WW.Math.Point3D ll = new WW.Math.Point3D(corner1.X, corner1.Y, corner1.Z);
            WW.Math.Point3D ur = new WW.Math.Point3D(corner2.X, corner2.Y, corner2.Z);
            solid.Points.AddRange(CreateRectangleCorners(ll, ur));
            return solid;
        }

        /// <summary>
        /// Corners follow DXF SOLID order: lower-left, upper-left, lower-right, upper-right. A
        /// SOLID joins its third and fourth points crosswise, so this order fills the rectangle,
        /// whereas perimeter order would draw two triangles meeting in the middle.
        /// </summary>
        internal static List<Point3D> CreateRectangleCorners(Point3D corner1, Point3D corner2)
        {
            var corners = new List<Point3D>(4)
            {
                new Point3D(corner1.X, corner1.Y, 0.0),
                new Point3D(corner1.X, corner2.Y, 0.0),
                new Point3D(corner2.X, corner1.Y, 0.0),
                new Point3D(corner2.X, corner2.Y, 0.0)
            };
            return corners;
        }

        /// <summary>
        /// Same corner order as above, for library points.
        /// </summary>
        internal static List<WW.Math.Point3D> CreateRectangleCorners(WW.Math.Point3D corner1, WW.Math.Point3D corner2)
        {
            var corners = new List<WW.Math.Point3D>(4)
            {
                new WW.Math.Point3D(corner1.X, corner1.Y, 0.0),
                new WW.Math.Point3D(corner1.X, corner2.Y, 0.0),
                new WW.Math.Point3D(corner2.X, corner1.Y, 0.0),
                new WW.Math.Point3D(corner2.X, corner2.Y, 0.0)
            };
            return corners;
        }

        /// <summary>
        /// Same corner order as above, returned as 2D points.
        /// </summary>
        internal static List<Point2D> CreateRectangleCorners2D(Point3D corner1, Point3D corner2)
        {
            var corners = new List<Point2D>(4)
            {
                new Point2D(corner1.X, corner1.Y),
                new Point2D(corner1.X, corner2.Y),
                new Point2D(corner2.X, corner1.Y),
                new Point2D(corner2.X, corner2.Y)
            };
            return corners;
        }

        /// <summary>
        /// Same corner order as above, for 2D input corners.
        /// </summary>
        internal static List<Point2D> CreateRectangleCorners(Point2D corner1, Point2D corner2)
        {
            var corners = new List<Point2D>(4)
            {
                new Point2D(corner1.X, corner1.Y),
                new Point2D(corner1.X, corner2.Y),
                new Point2D(corner2.X, corner1.Y),
                new Point2D(corner2.X, corner2.Y)
            };
            return corners;
        }

        /// <summary>
        /// AlignmentPoint2 is set to the same position because DXF places text with a non-default
        /// alignment by its second alignment point.
        /// </summary>
        internal static DxfText CreateText(string text, Point3D pos, double height, TextHorizontalAlignment hAlign, TextVerticalAlignment vAlign)
        {
            return new DxfText(text, ToWWPoint3D(pos), height)
            {
                HorizontalAlignment = hAlign,
                VerticalAlignment = vAlign,
                AlignmentPoint2 = ToWWPoint3D(pos)
            };
        }

        internal static DxfText CreateText(string text, Point3D pos, double height, int colorRgb, TextHorizontalAlignment hAlign, TextVerticalAlignment vAlign)
        {
            return new DxfText(text, ToWWPoint3D(pos), height)
            {
                HorizontalAlignment = hAlign,
                VerticalAlignment = vAlign,
                AlignmentPoint2 = ToWWPoint3D(pos),
                Color = EntityColor.CreateFromRgb(colorRgb)
            };
        }

        /// <summary>
        /// Default alignment, so only the first insertion point is used.
        /// </summary>
        internal static DxfText CreateText(string text, Point3D pos, double height)
        {
            return new DxfText(text, ToWWPoint3D(pos), height);
        }

        internal static DxfText CreateText(string text, Point3D pos, double height, TextHorizontalAlignment hAlign)
        {
            return new DxfText(text, ToWWPoint3D(pos), height)
            {
                AlignmentPoint2 = ToWWPoint3D(pos),
                HorizontalAlignment = hAlign
            };
        }

        // BLOCK

        internal static DxfText DrawText(DxfBlock block, string text, Point3D pos, double height)
        {
            // The block variants add straight to the block's entities, with no layer or style
            // assignment.
            var entity = CreateText(text, pos, height);
            block.Entities.Add(entity);
            return entity;
        }

        internal static DxfText DrawText(DxfBlock block, string text, Point3D pos, double height, TextHorizontalAlignment hAlign)
        {
            var entity = CreateText(text, pos, height, hAlign);
            block.Entities.Add(entity);
            return entity;
        }

        internal static DxfText DrawText(DxfBlock block, string text, Point3D pos, double height, TextHorizontalAlignment hAlign, TextVerticalAlignment vAlign)
        {
            var entity = CreateText(text, pos, height, hAlign, vAlign);
            block.Entities.Add(entity);
            return entity;
        }

        // BLOCK

        internal static DxfMText DrawMText(DxfBlock block, string text, Point3D pos, double height, AttachmentPoint attachment)
        {
            // Adds to the block as given, with no layer or style assignment.
            var entity = CreateMultilineText(text, pos, height, attachment);
            block.Entities.Add(entity);
            return entity;
        }

        internal static DxfMText DrawMText(DxfBlock block, IEnumerable<string> text, Point3D pos, double height, AttachmentPoint attachment)
        {
            var entity = CreateMultilineText(text, pos, height, attachment);
            block.Entities.Add(entity);
            return entity;
        }

        // MODEL

        internal static DxfMText DrawMText(DxfModel model, string text, Point3D pos, double height, AttachmentPoint attachment)
        {
            // Adds to model space directly, bypassing the active layer.
            var entity = CreateMultilineText(text, pos, height, attachment);
            model.Entities.Add(entity);
            return entity;
        }

        //
        // POLYLINES
        //

        internal static void DrawPolyline(DxfBlock block, IEnumerable<Point2D> vertices, bool closed)
        { block.Entities.Add(CreatePolyline(vertices, closed)); }

        //
        // HATCH
        //

        internal static void DrawHatch(DxfModel model, IEnumerable<Point2D> corners, EntityColor color, bool includeOutline = false)
        {
            // Static variant: adds to model space without assigning a layer, and the outline stays
            // hidden unless includeOutline is true.
            var pts = corners.Select(c => new WW.Math.Point2D(c.X, c.Y)).ToArray();
            var outline = new DxfLwPolyline(pts) { Closed = true, LineType = null, Visible = includeOutline };
            var hatch = new DxfHatch() { Pattern = null, Color = color };
            var path = new DxfHatch.BoundaryPath(){
                Type = BoundaryPathType.External | BoundaryPathType.Polyline | BoundaryPathType.Derived,
                PolylineData = new DxfHatch.BoundaryPath.Polyline(true, pts),
            };
            path.BoundaryObjects.Add(outline);
            hatch.BoundaryPaths.Add(path);
            model.Entities.Add(outline);
            model.Entities.Add(hatch);
        }

        //
        // LINES/RECTANGLES
        //

        internal static void DrawRectangle(DxfBlock block, Point3D ll, Point3D ur, DxfLineType lineType = null)
        { block.Entities.Add(CreateRectangle(ll, ur, lineType)); }

        /// <summary>
        /// Adds the four bands and the outline from the thickness overload of CreateRectangle.
        /// </summary>
        internal static void DrawRectangle(DxfBlock block, Point3D ll, Point3D ur, double thickness)
        { block.Entities.AddRange(CreateRectangle(ll, ur, thickness)); }

        internal static void DrawRectangle(DxfModel model, Point3D ll, Point3D ur, double thickness)
        { model.Entities.AddRange(CreateRectangle(ll, ur, thickness)); }

        internal static void DrawSolid(DxfBlock block, Point3D ll, Point3D ur)
        { block.Entities.Add(CreateSolid(ll, ur)); }

        internal static void DrawSolid(DxfModel model, Point3D ll, Point3D ur)
        { model.Entities.Add(CreateSolid(ll, ur)); }

        //
        // LINES
        //

        internal static void DrawLine(DxfBlock block, Point3D start, Point3D end)
        { block.Entities.Add(CreateLine(start, end)); }

        internal static void DrawLine(DxfModel model, Point3D start, Point3D end)
        { model.Entities.Add(CreateLine(start, end)); }


        //
        // CLONE/CONFIGURE BLOCKS
        //

        internal static DxfBlock CloneBlock(DxfModel src, DxfModel dst, string blockName, bool configureEntities = true)
        {
            // Searches by name ignoring case, named blocks first and then anonymous ones.
            var block = src.Blocks.FirstOrDefault(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            if (block == null) block = src.AnonymousBlocks.FirstOrDefault(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            if (block == null) throw new InvalidOperationException(String.Format(MissingBlockMessageFmt, blockName));

            // The clone is made through a context from src to dst, and ResolveReferences runs
            // right after cloning, before any entity is restyled.
            var context = new CloneContext(src, dst, ReferenceResolutionType.StandardReferences);
            var ret = block.Clone(context) as DxfBlock;
            context.ResolveReferences();

            // The returned block is not yet in dst.Blocks; callers add it themselves.
            if (configureEntities) ConfigureEntitiesStylesAndColors(dst, ret.Entities);

            return ret;
        }

        /// <summary>
        /// RGB values for the colorRgb parameters, which are passed to EntityColor.CreateFromRgb.
        /// </summary>
        internal const int Red = 0xFF0000;
        internal const int Green = 0x00FF00;
        internal const int Blue = 0x0000FF;
        internal const int Magenta = 0xFF00FF;
        internal const int Black = 0x000000;
        internal const int White = 0xFFFFFF;

        /// <summary>
        /// DXF control codes for single-line text: for example, "45%%d" shows 45 with a degree
        /// sign, and "%%c10" shows a diameter sign before 10.
        /// </summary>
        internal const string ToggleOverscoring = "%%o";
        internal const string ToggleUnderlining = "%%u";
        internal const string Degree = "%%d";
        internal const string Diameter = "%%c";
        internal const string PlusMinus = "%%p";
        internal const string Percentage = "%%%";

        /// <summary>
        /// MText inline codes: the uppercase form starts a style and the lowercase form stops it.
        /// NewParagraph joins the text lists in CreateMultilineText.
        /// </summary>
        internal const string UnderlineStart = "\\L";
        internal const string UnderlineStop = "\\l";
        internal const string OverstrikeStart = "\\O";
        internal const string OverstrikeStop = "\\o";
        internal const string StrikeThroughStart = "\\K";
        internal const string StrikeThroughStop = "\\k";
        internal const string NewColumn = "\\N";
        internal const string NewParagraph = "\\P";
        internal const string NonBreakingSpace = "\\~";

        /// <summary>
        /// Stack code used by the fraction, superscript and subscript builders below.
        /// </summary>
        internal const string Fraction = "\\S";

        /// <summary>
        /// Relative height code: "\H0.7x;" sets 0.7 times the current height.
        /// </summary>
        internal const string Height = "\\H";

        /// <summary>
        /// Message format used by every clone or lookup that cannot find a block.
        /// </summary>
        internal const string MissingBlockMessageFmt = "'{0}' missing from source model";

        /// <summary>
        /// Example: 3 and 8 give "\S3/8;", a stacked fraction with a horizontal bar.
        /// </summary>
        internal static string CreateDimensionOverrideStackedFraction(int numerator, int denominator)
        {
            return $"{Fraction}{numerator}/{denominator};";
        }

        /// <summary>
        /// Example: 3 and 8 give "\S3#8;", a diagonal fraction.
        /// </summary>
        internal static string CreateDimensionOverrideDiagonalFraction(int numerator, int denominator)
        {
            return $"{Fraction}{numerator}#{denominator};";
        }

        /// <summary>
        /// Example: 3 and 8 give "\S3^8;", which stacks the values without a bar.
        /// </summary>
        internal static string CreateDimensionOverrideToleranceStack(int numerator, int denominator)
        {
            return $"{Fraction}{numerator}^{denominator};";
        }

        internal static string CreateSuperscript(char c, double height = 0.7)
        {
            return CreateSuperscript($"{c}", height);
        }

        /// <summary>
        /// Wraps a stack with an empty bottom in a group at reduced height: "2" at 0.7 gives
        /// "{\H0.7x;\S2^;}". The height is rounded to two decimals, so 0.666 becomes 0.67.
        /// </summary>
        internal static string CreateSuperscript(string text, double height = 0.7)
        {
            return $"{{{Height}{Math.Round(height, 2)}x;{Fraction}{text}^;}}";
        }

        internal static string CreateSubscript(char c, double height = 0.7)
        {
            return CreateSubscript($"{c}", height);
        }

        /// <summary>
        /// Counterpart of the superscript, with the text below the stack: "2" gives
        /// "{\H0.7x;\S^2;}".
        /// </summary>
        internal static string CreateSubscript(string text, double height = 0.7)
        {
            return $"{{{Height}{Math.Round(height, 2)}x;{Fraction}^{text};}}";
        }

        /// <summary>
        /// Clones without the usual restyling, then sets the given style on top-level text and
        /// MText only. Text inside nested inserts keeps its own style.
        /// </summary>
        internal static DxfBlock CloneBlock(DxfModel src, DxfModel dst, string blockName, DxfTextStyle style)
        {
            var block = DrawingEngine.CloneBlock(src, dst, blockName, false);

            foreach (var entity in block.Entities)
            {
                if (entity is DxfText text)
                {
                    text.Style = style;
                }
                else if (entity is DxfMText mtext)
                {
                    mtext.Style = style;
                }
            }

            return block;
        }

        /// <summary>
        /// Like the plain clone, but entities on layers outside layersToImport are removed before
        /// restyling, including inside nested insert blocks.
        /// </summary>
        internal static DxfBlock CloneBlock(DxfModel src, DxfModel dst, string blockName, HashSet<string> layersToImport)
        {
            var block = src.Blocks.FirstOrDefault(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            if (block == null) block = src.AnonymousBlocks.FirstOrDefault(b => b.Name.Equals(blockName, StringComparison.InvariantCultureIgnoreCase));
            if (block == null) throw new InvalidOperationException(string.Format(MissingBlockMessageFmt, blockName));

            CloneContext context = new CloneContext(src, dst, ReferenceResolutionType.StandardReferences);
            var ret = block.Clone(context) as DxfBlock;
            context.ResolveReferences();

            RemoveEntitiesByLayerNames(ret, layersToImport);
            ConfigureEntitiesStylesAndColors(dst, ret.Entities);

            return ret;
        }

        /// <summary>
        /// Clones one entity into dst and restyles it; the entity is not added to dst.
        /// </summary>
        internal static DxfEntity CloneEntity(DxfModel src, DxfModel dst, DxfEntity entity)
        {
            CloneContext context = new CloneContext(src, dst, ReferenceResolutionType.StandardReferences);
            var ret = entity.Clone(context) as DxfEntity;
            context.ResolveReferences();

            ConfigureEntityStylesAndColors(dst, ret);

            return ret;
        }

        /// <summary>
        /// Gathers entities whose Handle is 0 from model space and from every block in the table,
        /// following inserts into their blocks. An entity reached both through an insert and
        /// through the block table is listed each time it is reached.
        /// </summary>
        internal static List<DxfEntity> FindZeroHandleEntities(DxfModel model)
        {
            List<DxfEntity> zeroHandleEntities = FindZeroHandleEntities(model.Entities);

            foreach (var block in model.Blocks)
            {
                zeroHandleEntities.AddRange(FindZeroHandleEntities(block));
            }

            return zeroHandleEntities;
        }

        internal static List<DxfEntity> FindZeroHandleEntities(DxfBlock block)
        {
            return FindZeroHandleEntities(block.Entities);
        }

        private static List<DxfEntity> FindZeroHandleEntities(DxfEntityCollection entities)
        {
            List<DxfEntity> zeroHandleEntities = new List<DxfEntity>();

            foreach (var ent in entities)
            {
                if (ent.Handle == 0) zeroHandleEntities.Add(ent);

                // Inserts are followed recursively, so each nesting level adds one call.
                if (ent is DxfInsert insert) zeroHandleEntities.AddRange(FindZeroHandleEntities(insert.Block.Entities));
            }

            return zeroHandleEntities;
        }

        /// <summary>
        /// Iterates backwards so RemoveAt keeps the indexes of unvisited entities stable.
        /// </summary>
        private static void RemoveEntitiesByLayerNames(DxfEntityCollection entities, HashSet<string> layerNames)
        {
            for (int i = entities.Count - 1; i >= 0; i--)
            {
                // Matching uses the passed set's comparer; LayersToImport is case-sensitive after
                // Initialize.
                if (!layerNames.Contains(entities[i].Layer.Name))
                {
                    entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Filters the block's own entities first, so inserts on dropped layers are removed and
        /// their blocks are never visited. The blocks of the remaining inserts are filtered in
        /// place, which also affects any other insert referencing the same block object.
        /// </summary>
        internal static void RemoveEntitiesByLayerNames(DxfBlock block, HashSet<string> layerNames)
        {
            RemoveEntitiesByLayerNames(block.Entities, layerNames);

            foreach (var entity in block.Entities)
            {
                if (entity is DxfInsert insert) RemoveEntitiesByLayerNames(insert.Block, layerNames);
            }
        }

        /// <summary>
        /// Bounds of the block's entities in block coordinates, copied into the domain Bounds3D
        /// type.
        /// </summary>
        internal static Bounds3D GetBlockBounds(DxfModel model, DxfBlock block)
        {
            var boundsCalculator = new WW.Cad.Drawing.BoundsCalculator();
            boundsCalculator.GetBounds(model, block.Entities);

            return new Bounds3D(new Point3D(boundsCalculator.Bounds.Min.X, boundsCalculator.Bounds.Min.Y, boundsCalculator.Bounds.Min.Z),
                new Point3D(boundsCalculator.Bounds.Max.X, boundsCalculator.Bounds.Max.Y, boundsCalculator.Bounds.Max.Z));
        }

        /// <summary>
        /// Bounds of the whole model under the transform, returned as the library type without
        /// conversion.
        /// </summary>
        internal static WW.Math.Bounds3D GetModelBounds(DxfModel model, Matrix4D transform)
        {
            var boundsCalculator = new WW.Cad.Drawing.BoundsCalculator();
            boundsCalculator.GetBounds(model, transform);

            return boundsCalculator.Bounds;
        }

        /// <summary>
        /// Scales in place about the origin by the same factor on every axis: a factor of 2.0 moves
        /// (3,4) to (6,8).
        /// </summary>
        internal static void ScaleEntities(DxfEntityCollection entities, double scaling)
        {
            var transformConfig = new TransformConfig();
            Matrix4D transform = Transformation4D.Scaling(scaling);
            foreach (var e in entities) e.TransformMe(transformConfig, transform);
        }

        /// <summary>
        /// Moves entities in place: (1,2,0) moved by (5,0,0) becomes (6,2,0).
        /// </summary>
        internal static void TranslateEntities(DxfEntityCollection entities, double x, double y, double z)
        {
            var transformConfig = new TransformConfig();
            Matrix4D transform = Transformation4D.Translation(x, y, z);
            foreach (var e in entities) e.TransformMe(transformConfig, transform);
        }

        internal static void TranslateEntities(IEnumerable<DxfEntity> entities, double x, double y, double z)
        {
            var transformConfig = new TransformConfig();
            Matrix4D transform = Transformation4D.Translation(x, y, z);
            foreach (var e in entities) e.TransformMe(transformConfig, transform);
        }

        //
        // BLOCK HELPER
        //

        internal static void CloneEntitiesStylesAndColors(DxfModel src, DxfBlock srcBlock, DxfBlock dstBlock)
        {
            // The loop runs over the source block's entity count, so the destination block must
            // hold at least that many entities.
            for (int i = 0; i < srcBlock.Entities.Count; i++)
            {
                CloneEntityStylesAndColors(srcBlock.Entities[i], dstBlock.Entities[i]);
            }
        }
        /// <summary>
        /// Applies the per-entity styling to every block's entities.
        /// </summary>
        internal static void ConfigureBlocksEntitiesStylesAndColors(DxfModel model, DxfBlockCollection blocks, string fontFilename = "iso.shx")
        {
            foreach (var blk in blocks)
            {
                ConfigureEntitiesStylesAndColors(model, blk.Entities, fontFilename);
            }
        }

        internal static void ConfigureBlockEntitiesStylesAndColors(DxfModel model, DxfBlock block, string fontFilename = "iso.shx")
        {
            ConfigureEntitiesStylesAndColors(model, block.Entities, fontFilename);
        }

        /// <summary>
        /// Every entity gets ByLayer colour, and its layer gets the colour of the model's first
        /// layer in the collection (index 0).
        /// </summary>
        internal static void ConfigureEntitiesStylesAndColors(DxfModel model, DxfEntityCollection entities, string fontFilename = "iso.shx")
        {
            foreach (var entity in entities)
            {
                ConfigureEntityStylesAndColors(model, entity, EntityColor.ByLayer, model.Layers[0].Color, fontFilename);
            }
        }

        internal static void ConfigureEntityStylesAndColors(DxfModel model, DxfEntity entity, string fontFilename = "iso.shx")
        {
            ConfigureEntityStylesAndColors(model, entity, EntityColor.ByLayer, model.Layers[0].Color, fontFilename);
        }

        /// <summary>
        /// Hatches keep their own colour and their layer's colour. Other entities take entityColor
        /// and set their layer to layerColor, which changes that layer for all its entities. Text,
        /// MText and leaders take the header text style; dimensions take the current dimension
        /// style.
        /// </summary>
        internal static void ConfigureEntityStylesAndColors(DxfModel model, DxfEntity entity, EntityColor entityColor, Color layerColor, string fontFilename = "iso.shx")
        {
            if (!(entity is DxfHatch)) // Hatch has special dispensation
            {
                entity.Color = entityColor; // let entities use layer color
                entity.Layer.Color = layerColor; // make entity color of layer
            }

            if (entity is DxfText text)
            {
                text.Style = model.Header.CurrentTextStyle;
            }
            else if (entity is DxfMText mtext)
            {
                mtext.Style = model.Header.CurrentTextStyle;
            }
            else if (entity is DxfMLeader mleader)
            {
                mleader.TextStyle = model.Header.CurrentTextStyle;
            }
            else if (entity is DxfDimension dimension)
            {
                dimension.DimensionStyle = model.CurrentDimensionStyle;
                // This writes into the shared current dimension style, so its text style becomes
                // the header's current text style, and that style's font becomes fontFilename for
                // everything using those styles.
                dimension.DimensionStyle.TextStyle = model.Header.CurrentTextStyle;
                dimension.DimensionStyle.TextStyle.FontFilename = fontFilename;
            }
            else if (entity is DxfInsert insert)
            {
                // Nested blocks are styled recursively with the default font argument, not
                // fontFilename.
                ConfigureEntitiesStylesAndColors(model, insert.Block.Entities);
            }
        }

        /// <summary>
        /// Handles only text and MText pairs, copying the font file name; dst must be the same kind
        /// of entity as src.
        /// </summary>
        internal static void CloneEntityStylesAndColors(DxfEntity src, DxfEntity dst)
        {
            if (src is DxfText text)
            {
                (dst as DxfText).Style.FontFilename = text.Style.FontFilename;
            }
            else if (src is DxfMText mtext)
            {
                (dst as DxfMText).Style.FontFilename = mtext.Style.FontFilename;
            }
        }

        /// <summary>
        /// Measures MText by appending it to model space temporarily, reading TextBounds, and
        /// removing it by the saved index, which leaves the model as it was. Example: with 12
        /// entities, the text sits at index 12 and is removed from there.
        /// </summary>
        internal static WW.Math.Bounds2D CalculateTextBounds(DxfModel model, string text, double height)
        {
            int i = model.Entities.Count;
            var mtext = new DxfMText(text, new WW.Math.Point3D(0, 0, 0), height);
            model.Entities.Add(mtext);
            WW.Math.Bounds2D ret = mtext.TextBounds;
            model.Entities.RemoveAt(i);

            return ret;
        }

        #endregion

        #region HELPER (MIXED)

        //
        // IO AND PDFS (MIXED)
        //

        private static void LoadDxfModel(QUANOTO.Platform.Drawing.Model.DrawingFile drawing, out DxfModel model)
        {
            // Every layer of a source model is enabled, so no source layer starts disabled.
            model = LoadDxfModel(drawing);

            foreach (var l in model.Layers) l.Enabled = true; // Ensure all layers can be used
        }

        //
        // DXF MODEL IO (STATIC)
        //

        internal static DxfModel LoadDxfModel(QUANOTO.Platform.Drawing.Model.DrawingFile drawing)
        {
            return LoadDxfModel(drawing.Contents, drawing.FileType);
        }

        /// <summary>
        /// Rejects null, empty and non-CAD input before reading; empty input also raises
        /// ArgumentNullException. DWG bytes go to the DWG reader, and DXF input goes to the DXF
        /// reader.
        /// </summary>
        internal static DxfModel LoadDxfModel(byte[] contents, PlatformFileType type)
        {
            if (contents == null) throw new ArgumentNullException(nameof(contents), "Attempted reading null CAD drawing file");
            if (contents.Length == 0) throw new ArgumentNullException(nameof(contents), "Attempted reading empty CAD drawing file");
            if (type != PlatformFileType.Dwg && type != PlatformFileType.DxfAscii) throw new InvalidOperationException("Attempted reading non-CAD file type as a drawing");

            // Runs the once-per-process library setup before any read.
            Initialize();

            using var stream = new MemoryStream(contents);
            return type == PlatformFileType.Dwg ? DwgReader.Read(stream) : DxfReader.Read(stream);
        }

        internal static DxfModel LoadDxfModel(QUANOTO.Platform.Drawing.Model.DrawingFile drawing, out DxfMessageCollection messages)
        {
            return LoadDxfModel(drawing.Contents, drawing.FileType, out messages);
        }

        /// <summary>
        /// Reads without the input checks and returns the reader's messages through the out
        /// parameter.
        /// </summary>
        internal static DxfModel LoadDxfModel(byte[] contents, PlatformFileType type, out DxfMessageCollection messages)
        {
            Initialize();

            using var stream = new MemoryStream(contents);
            DxfModel ret;
            if (type == PlatformFileType.Dwg)
            {
                var reader = new DwgReader(stream);
                ret = reader.Read();
                messages = reader.Messages;
            }
            else
            {
                var reader = new DxfReader(stream);
                ret = reader.Read();
                messages = reader.Messages;
            }
            return ret;
        }

        // INITIALIZE

        internal static void Initialize()
        {
            // With the lock, concurrent first callers run the license call once. Later calls only
            // take the lock, see the flag and return.
            lock (InitializeLock)
            {
                if (!Initialized)
                {
                    WW.WWLicense.SetLicense("YOUR_CADLIB_LICENSE_KEY");
                    Initialized = true;
                }
            }
        }

        /// <summary>
        /// Lock guarding the one-time setup flag below.
        /// </summary>
        private static readonly Lock InitializeLock = new Lock();
        private static bool Initialized = false;

        //
        // HELPER EXTENSIONS
        //

        internal static WW.Math.Size2D GetPaperSize_in(System.Drawing.Printing.PaperKind kind)
        {
            // The size is read as hundredths of an inch and divided by 100: 850 x 1100 becomes 8.5
            // x 11 in.
            var size_hund = WW.Cad.Drawing.PaperSizes.GetPaperSize(kind);
            return new WW.Math.Size2D(size_hund.Width / 100.0, size_hund.Height / 100.0);
        }

        internal static WW.Math.Size2D GetPaperSize_mm(System.Drawing.Printing.PaperKind kind)
        {
            // Multiplies inches by 25.4: 8.5 x 11 in becomes 215.9 x 279.4 mm.
            var size_in = GetPaperSize_in(kind);
            return new WW.Math.Size2D(size_in.X * 25.4, size_in.Y * 25.4);
        }

        #endregion

        #region Workarounds

        //
        // WORKAROUND (NON-STATIC)
        //

        private void Workaround_CloneBlockDimensions(DxfBlock block, Point3D absPos)
        {
            // Replacement dimensions are collected and added after the loop, because adding to
            // block.Entities while enumerating it would change the collection being walked.
            List<DxfDimension> transientDimensions = new List<DxfDimension>();

            foreach (var entity in block.Entities)
            {
                DxfDimension transientDimension = null;
                DxfDimension sourceDimension = null;

                // Each supported kind is rebuilt with the working model's current dimension style,
                // copying geometry and text placement. The aligned rebuild copies no Rotation, and
                // other dimension kinds are left unchanged.
                if (entity is DxfDimension.Linear sourceLinear)
                {
                    sourceDimension = sourceLinear;
                    DxfDimension.Linear dimension = new DxfDimension.Linear(this.Model.CurrentDimensionStyle)
                    {
                        ExtensionLine1StartPoint = sourceLinear.ExtensionLine1StartPoint,
                        ExtensionLine2StartPoint = sourceLinear.ExtensionLine2StartPoint,
                        DimensionLineLocation = sourceLinear.DimensionLineLocation,
                        ObliqueAngle = sourceLinear.ObliqueAngle,
                        HorizontalDirection = sourceLinear.HorizontalDirection,
                        TextRotation = sourceLinear.TextRotation,
                        Rotation = sourceLinear.Rotation,
                        TextMiddlePoint = sourceLinear.TextMiddlePoint,
                        UseTextMiddlePoint = sourceLinear.UseTextMiddlePoint,
                        IsAnnotative = sourceLinear.IsAnnotative,
                    };
                    transientDimension = dimension;
                }
                else if (entity is DxfDimension.Aligned alignedDimension)
                {
                    sourceDimension = alignedDimension;
                    DxfDimension.Aligned transientAligned = new DxfDimension.Aligned(this.Model.CurrentDimensionStyle)
                    {
                        ExtensionLine1StartPoint = alignedDimension.ExtensionLine1StartPoint,
                        ExtensionLine2StartPoint = alignedDimension.ExtensionLine2StartPoint,
                        DimensionLineLocation = alignedDimension.DimensionLineLocation,
                        ObliqueAngle = alignedDimension.ObliqueAngle,
                        HorizontalDirection = alignedDimension.HorizontalDirection,
                        TextRotation = alignedDimension.TextRotation,
                        TextMiddlePoint = alignedDimension.TextMiddlePoint,
                        UseTextMiddlePoint = alignedDimension.UseTextMiddlePoint,
                        IsAnnotative = alignedDimension.IsAnnotative,
                    };
                    transientDimension = transientAligned;
                }
                else if (entity is DxfDimension.Diametric diametricDimension)
                {
                    sourceDimension = diametricDimension;
                    DxfDimension.Diametric diametric = new DxfDimension.Diametric(this.Model.CurrentDimensionStyle)
                    {
                        ArcLineIntersectionPoint1 = diametricDimension.ArcLineIntersectionPoint1,
                        ArcLineIntersectionPoint2 = diametricDimension.ArcLineIntersectionPoint2,
                        LeaderLength = diametricDimension.LeaderLength,
                        TextRotation = diametricDimension.TextRotation,
                        TextMiddlePoint = diametricDimension.TextMiddlePoint,
                        UseTextMiddlePoint = diametricDimension.UseTextMiddlePoint,
                        IsAnnotative = diametricDimension.IsAnnotative,
                    };
                    transientDimension = diametric;
                }

                if (transientDimension != null && sourceDimension != null)
                {
                    // The source dimension is hidden, and the copy is visible only when the source
                    // is not annotative.
                    sourceDimension.Visible = false;
                    transientDimension.Visible = !sourceDimension.IsAnnotative;
                    // If dimension has text then add the text. Otherwise, don't add extraneous spaces.
                    if (!string.IsNullOrWhiteSpace(sourceDimension.Text) && !sourceDimension.Text.Contains(';'))
                    {
                        // Text containing ';' holds MText formatting codes such as "\S3/8;", so it
                        // is not copied, and the copy shows its measured value instead.
                        transientDimension.Text = sourceDimension.Text;
                    }
                    transientDimensions.Add(transientDimension);
                }
            }

            foreach (var dimension in transientDimensions)
            {
                block.Entities.Add(dimension);
            }
        }

        /// <summary>
        /// Builds dimension text as a whole number plus an optional stacked fraction. The style's
        /// rounding is turned into a fraction to find a denominator, the measurement is rounded to
        /// it, and only a nonzero remainder adds the fraction. Example: whole 5 with remainder 3
        /// over 8 gives "\A1;5{\H1x;\S3/8;}". Diametric dimensions put "%%c" before the number.
        /// </summary>
        private static string GetMeasurementText(DxfDimension dimension)
        {
            // Round the dimension
            RationalFraction rounded = Domain.Mathematics.RoundAsImperialFraction(dimension.DimensionStyleOverrides.Rounding, 8);
            RationalFraction measurement = Domain.Mathematics.RoundAsImperialFraction(dimension.Measurement, rounded.Denominator);
            int remainder = measurement.Remainder;
            StringBuilder stringBuilder = new StringBuilder(24);
            // "\A1;" vertically centres the MText line, so the stacked fraction lines up with the
            // whole number.
            if (remainder > 0) stringBuilder.Append("\\A1;");
            if (dimension is DxfDimension.Diametric) stringBuilder.Append(Diameter);
            stringBuilder.Append($"{measurement.Whole}");
            if (remainder > 0)
            {
                stringBuilder.Append($"{{{Height}1x;");
                stringBuilder.Append(DrawingEngine.CreateDimensionOverrideStackedFraction(remainder, measurement.Denominator));
                stringBuilder.Append('}');
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// For mirrored blocks: blanks each dimension's own text and the MText in its generated
        /// block. It then adds new centred MText with the computed measurement at the text middle
        /// point, with the X and Z axes reversed.
        /// </summary>
        private static void Workaround_MirroredBlockDimensionText(DxfBlock block)
        {
            WW.Math.Vector3D xAxis = -WW.Math.Vector3D.XAxis;
            WW.Math.Vector3D zAxis = -WW.Math.Vector3D.ZAxis;

            DxfMText CreateMirroredMText(DxfDimension dimension)
            {
                // A single space blanks the dimension's own text.
                dimension.Text = " ";
                if (dimension.Block != null)
                {
                    foreach (var entity in dimension.Block.Entities)
                    {
                        if (entity is DxfMText mtext)
                        {
                            mtext.Text = string.Empty;
                        }
                    }
                }

                DxfDimensionStyleOverrides dimensionStyle = dimension.GetEffectiveDimensionStyle();
                string measurementText = GetMeasurementText(dimension);
                var newMText = new DxfMText(measurementText, dimension.TextMiddlePoint, dimensionStyle.TextHeight);
                // Each new MText gets the same reversed X and Z axes that
                // Workaround_MirroredBlockMText gives existing MText.
                newMText.XAxis = xAxis;
                newMText.ZAxis = zAxis;
                newMText.AttachmentPoint = AttachmentPoint.MiddleCenter;
                return newMText;
            }

            // The new MText is added after the loop so block.Entities is not changed while it is
            // being enumerated.
            List<DxfMText> mirroredMTexts = new List<DxfMText>();

            foreach (var entity in block.Entities)
            {
                if (entity is DxfDimension dimension)
                {
                    DxfMText newMText = CreateMirroredMText(dimension);
                    mirroredMTexts.Add(newMText);
                }
            }

            foreach (var mtext in mirroredMTexts)
            {
                block.Entities.Add(mtext);
            }
        }

        /// <summary>
        /// Sets every top-level MText in the block to the reversed X and Z axes; nested blocks are
        /// not visited.
        /// </summary>
        private static void Workaround_MirroredBlockMText(DxfBlock block)
        {
            WW.Math.Vector3D xAxis = -WW.Math.Vector3D.XAxis;
            WW.Math.Vector3D zAxis = -WW.Math.Vector3D.ZAxis;

            foreach (var entity in block.Entities)
            {
                if (entity is DxfMText mtext)
                {
                    mtext.XAxis = xAxis;
                    mtext.ZAxis = zAxis;
                }
            }
        }

        /// <summary>
        /// Moves dimension text out of short dimensions where it does not fit. It returns early for
        /// vertical dimensions over 20 units and any dimension over 30. Otherwise, when the
        /// measured text is too large, it blanks the dimension text and draws MText beside the
        /// dimension line, with a leader line when shifted, or on the line when not.
        /// </summary>
        private void Workaround_DimensionTextPosition(DxfDimension.Linear dimension, bool vertical, double measurement)
        {
            if ((vertical && measurement > 20.0) || (measurement > 30.0)) return;

            var dimensionStyle = dimension.GetEffectiveDimensionStyle();

            string text = dimension.Text;
            // Without override text, the dimension's own formatted measurement text is drawn.
            if (string.IsNullOrEmpty(text)) text = dimension.GetLinearMeasurementText(dimensionStyle);

            var dimensionLineLocationPoint = new Point3D(dimension.DimensionLineLocation.X, dimension.DimensionLineLocation.Y, dimension.DimensionLineLocation.Z);
            var extensionLine1StartPoint = new Point3D(dimension.ExtensionLine1StartPoint.X, dimension.ExtensionLine1StartPoint.Y, dimension.ExtensionLine1StartPoint.Z);
            // Text moves to the side of the dimension line away from the measured points: down
            // when the first extension point is above the line, and left, for vertical dimensions,
            // when it lies to the right.
            bool shiftTextDown = !vertical && extensionLine1StartPoint.Y > dimensionLineLocationPoint.Y;
            bool shiftTextLeft = vertical && extensionLine1StartPoint.X > dimensionLineLocationPoint.X;

            // Skip workaround if there is sufficient space to fit the text. A dimension will slide text if it doesn't fit.
            double textWiggle = 0.85; // tweak
            // Example for a horizontal dimension, with measurement 12, arrow 3.375 and gap 2.0625:
            // 12 - 6.75 - 1.753 = 3.497, so text whose 0.9 x width exceeds that is moved. Vertical
            // dimensions compare the scaled text height instead.
            double maxTextWidth = measurement - dimensionStyle.ArrowSize * 2.0 - dimensionStyle.DimensionLineGap * textWiggle;
            WW.Math.Bounds2D textBounds = CalculateTextBounds(this.Model, text, dimensionStyle.TextHeight);
            double textHeight = textBounds.Delta.Y * 1.1; // tweak
            double textWidth = textBounds.Delta.X * 0.9; // tweak
            if (!(vertical ? textHeight > maxTextWidth : textWidth > maxTextWidth)) return;

            // Add a new MText and delete the existing one
            double gapTweak = vertical ? dimensionStyle.DimensionLineGap * 3.5 : dimensionStyle.DimensionLineGap; // tweak ~ we have a lot of space for text when vertical
            // Vertical text moves half its width plus 3.5 gaps; horizontal text moves 0.4 of its
            // height plus one gap.
            double shiftDist = vertical ? textBounds.Delta.X * 0.5 + gapTweak : textBounds.Delta.Y * 0.4 + gapTweak;

            // The new MText uses the model's current dimension text height, not the effective
            // style's height.
            double dimensionTextHeight = this.Model.CurrentDimensionStyle.TextHeight;

            // False only when the arrows alone exceed the measurement and the scaled text still
            // fits within it; the text is then centred at the dimension line location with no
            // shift or leader. Example: measurement 5 with arrows totalling 6.75 and text 3 wide
            // gives false.
            bool isFormalMeasurement = !(measurement - dimensionStyle.ArrowSize * 2.0 < 0.0) || !((vertical ? textHeight : textWidth) < measurement);

            dimension.Text = " "; // If not blank space, dimension will show a single character within block outline
            if (vertical)
            {
                if (isFormalMeasurement)
                {
                    // Shift left / right
                    dimensionLineLocationPoint.X += shiftTextLeft ? -shiftDist : shiftDist;
                    this.DrawMultilineText(text, dimensionLineLocationPoint, shiftTextLeft ? AttachmentPoint.MiddleLeft : AttachmentPoint.MiddleRight, dimensionTextHeight);

                    // Add line from dimension line to new text... because we'll lose the original location by adding the (initial) shift above
                    dimensionLineLocationPoint.X += shiftTextLeft ? gapTweak : -gapTweak;
                    // The leader runs from the original dimension line location to the shifted
                    // point pulled back by one gap toward the line, so it stops short of the text.
                    this.DrawLine(new Point3D(dimension.DimensionLineLocation.X, dimension.DimensionLineLocation.Y, dimension.DimensionLineLocation.Z), dimensionLineLocationPoint); // Draw line from dimension line to text
                }
                else
                {
                    this.DrawMultilineText(text, dimensionLineLocationPoint, AttachmentPoint.MiddleCenter, dimensionTextHeight);
                }
            }
            else
            {
                if (isFormalMeasurement)
                {
                    // Shift down / up
                    dimensionLineLocationPoint.Y += shiftTextDown ? -shiftDist : shiftDist;
                    // TopCenter below the line and BottomCenter above it put the text's near edge
                    // at the shifted point, and the leader then follows as in the vertical branch.
                    this.DrawMultilineText(text, dimensionLineLocationPoint, shiftTextDown ? AttachmentPoint.TopCenter : AttachmentPoint.BottomCenter, dimensionTextHeight);

                    // Add line from dimension line to new text... because we'll lose the original location by adding the (initial) shift above
                    dimensionLineLocationPoint.Y += shiftTextDown ? gapTweak : -gapTweak;
                    this.DrawLine(new Point3D(dimension.DimensionLineLocation.X, dimension.DimensionLineLocation.Y, dimension.DimensionLineLocation.Z), dimensionLineLocationPoint); // Draw line from dimension line to text
                }
                else
                {
                    this.DrawMultilineText(text, dimensionLineLocationPoint, AttachmentPoint.MiddleCenter, dimensionTextHeight);
                }
            }
        }

        #endregion
    }
}
