/*
 * Base for the unit catalog view drawings (plan/elevation, details, iso, corner weights,
 * clearances); subclasses supply AddDrawingBlocks. The constructor sets the font, a landscape
 * layout template, colours, and the block spacing and text height, which depend on the unit family
 * flags. Initialize prepares the engine, the layers to import and the title block. AddBlocks
 * inserts the subclass blocks on layer zero, and Finalize strips temporary text control codes,
 * widens the model bounds to take in the block bounds the subclass recorded, and renders one PDF
 * tagged with its view type. CheckBlocks lets a subclass fail early when template blocks are
 * absent.
 */
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;
using Color = WW.Cad.Model.Color;
using static QUANOTO.Platform.DataAccess.PerformanceDAO;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using System;
using System.Linq;
using System.Collections.Generic;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Collections.Generic;
using WW.Math;
using QUANOTO.Platform.Entity;
using WW.Cad.Model.Objects.MLeader;

namespace QUANOTO.Platform.Drawing
{
    internal abstract class DynamicUnitCatalogViewDrawing : DynamicDrawing
    {
        /// <summary>
        /// Filled separately from Blocks, which is the collection CheckBlocks verifies.
        /// </summary>
        protected readonly DrawingBlocks DetailBlocks;
        protected readonly UnitCatalogViewDrawingInfo Info;
        protected readonly UnitCatalogViewType ViewType;
        protected readonly DimensionTypes DimensionTypes;
        protected readonly LayoutTemplate LayoutTemplate;
        /// <summary>
        /// Set by subclasses while placing blocks, then read by UpdateModelBounds; elevation bounds
        /// apply to every view, plan bounds only to the PlanElevation views.
        /// </summary>
        protected Bounds2D BoundsBlocksElev;
        protected Bounds2D BoundsBlocksPlan;
        protected readonly Color ColorRed;
        protected readonly Color ColorGreen;
        protected readonly Color ColorBlue;
        protected readonly double BlockSpacing_in;
        protected readonly double TextHeight_in;

        protected abstract void AddDrawingBlocks();

        protected DynamicUnitCatalogViewDrawing(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao, UnitCatalogViewDrawingInfo info, UnitCatalogViewType type) :
            base(engine, package, dao, DrawingTypes.Ecatalog, DrawingMethod.UnitCatalogView)
        {
            Engine.FontFilename = CadFontHelper.FontFileNameTwCenMT;
            // One new DrawingBlocks is assigned to both Blocks and package.Weights.DrawingBlocks,
            // so blocks a subclass adds are reachable from the package weights.
            Blocks = package.Weights.DrawingBlocks = new DrawingBlocks();
            DetailBlocks = new DrawingBlocks();
            DimensionTypes = package.DimensionTypes;

            Info = info;
            ViewType = type;

            ColorRed = WW.Cad.Model.Color.CreateFromRgb(226, 021, 046);
            ColorGreen = WW.Cad.Model.Color.CreateFromRgb(014, 228, 055);
            ColorBlue = WW.Cad.Model.Color.CreateFromRgb(008, 019, 234);

            LayoutTemplate = new LayoutTemplate
            {
                Name = "LayoutStandard",
                BlockName = "A Landscape",
                Orientation = LayoutOrientation.Landscape,
                PaperSize_in = new Size2D(11, 8.5),
                ShrinkFactor = 0.2,
            };

            // For alpha class units the block name becomes "A Landscape Alpha Class". Initialize
            // looks up the template insert by this name with First, so the name must match an
            // insert in the templates model.
            if (Info.IsAlphaClass)
            {
                LayoutTemplate.BlockName += " Alpha Class";
            }

            LayoutTemplate.SetMargin_mm(8);
            LayoutTemplate.ModelPaperSpaceVerticalShift_in = 12;

            // Defaults are 50 spacing and 5 text height. RQ or RNA use 35 and 3.75, and RNB or RNC
            // use 40 and 3.75; both of those cases also cut the vertical shift from 12 to 6.
            BlockSpacing_in = 50.0;
            TextHeight_in = 5.0;

            if (RQ || RNA)
            {
                BlockSpacing_in = 35.0;
                TextHeight_in = 3.75;
                LayoutTemplate.ModelPaperSpaceVerticalShift_in = 6;
            }
            // large clearance field needs a bit more spice
            else if (RNB || RNC)
            {
                BlockSpacing_in = 40.0;
                TextHeight_in = 3.75;
                LayoutTemplate.ModelPaperSpaceVerticalShift_in = 6;
            }

            // The left-return check comes first, so only one increment applies. For example, when
            // RNC and IsRncHorizontalLeftReturn both hold, spacing is 40 + 27.75 = 67.75.
            if (IsRncHorizontalLeftReturn)
            {
                BlockSpacing_in += 27.75;
            }
            else if (IsRncHorizontal)
            {
                BlockSpacing_in += 15;
            }
        }

        protected void CheckBlocks()
        {
            // Gathers every missing name before throwing, so one exception lists them all. For
            // example, missing A and B are joined as "A', 'B" into MissingBlocksFmt. An empty
            // Blocks collection never throws.
            List<string> missing = [];
            foreach (DrawingBlock block in Blocks)
            {
                if (!Engine.ContainsBlock(block.Name))
                {
                    missing.Add(block.Name);
                }
            }
            if (missing.Count > 0)
            {
                throw new DataNullException(Fs, string.Format(MissingBlocksFmt, string.Join("', '", missing)));
            }
        }

        protected override void Initialize()
        {
            // Initializes new DrawingEngine container
            Engine.Initialize(GetDrawingExpectedModelBounds());

            // The layout template and clone options are given to the engine before any layout or
            // block work uses them.
            Engine.LayoutTemplate = LayoutTemplate;
            Engine.EntityCloneOptions = new EntityCloneOptions(Engine.FontFilename, false);

            // Annotations is imported for every view. Only the details view also turns on block
            // dimension cloning and imports the six arrow, dash, internal and detail layers.
            Engine.LayersToImport.Add("Annotations");

            if (ViewType == UnitCatalogViewType.PlanElevationDetails)
            {
                Engine.CloneBlockDimensions = true;

                Engine.LayersToImport.Add("Blue_Arrow_Line");
                Engine.LayersToImport.Add("Green_Dash_Line");
                Engine.LayersToImport.Add("Red_Dash_Line");
                Engine.LayersToImport.Add("Red_Internal_Imported");
                Engine.LayersToImport.Add("DetailDimensions");
                Engine.LayersToImport.Add("DetailOutline");
            }

            ((DxfInsert)((DxfInsert)Engine.TemplatesModel.Entities.First(e => e is DxfInsert insert && insert.Block.Name == LayoutTemplate.BlockName)).Block.Entities.First(e => e is DxfInsert insert && insert.Block.Name == "RNC_OUTDOOR_FAN")).Visible = IsRnc && ViewType == UnitCatalogViewType.Iso;

            // Rounding is set before the paper-space layout is added and styles are cloned;
            // AddTitleBlockInfo runs last and reads Engine.TitleBlock.
            Engine.DimensionRounding = GetDimensionRounding();

            Engine.AddPaperSpaceLayout();
            Engine.CloneStyles();

            // We used to clone the layers from the model into the drawing, 
            // but because layers were hidden using layers for doors or coils, 
            // we no longer want to bring any of that into the drawing.

            AddTitleBlockInfo();
        }

        protected virtual void AddBlocks()
        {
            // Subclass blocks are always added on model layer zero, whatever layer was active
            // before.
            Engine.SetActiveLayer(Engine.ModelLayerZero);
            AddDrawingBlocks();
        }

        protected override void Finalize(List<DrawingFile> output)
        {
            // Control-code cleanup and the dimension style reset apply only to the details and iso
            // views. Bounds are recalculated for every view before the viewport is fitted to the
            // layout template.
            if (ViewType == UnitCatalogViewType.PlanElevationDetails || ViewType == UnitCatalogViewType.Iso)
            {
                UpdateDimensionsAndText();
            }
            UpdateModelBounds();

            SetViewPortBounds(LayoutTemplate);

            Engine.CreatePdfDrawing(Type);
            DrawingFile drawing = Engine.Finalize(Type);
            // Tags the file with its view type so that callers can tell the outputs apart.
            drawing.ViewType = ViewType;
            output.Add(drawing);
        }

        /// <summary>
        /// Removes text control codes from the start of the passed text.
        /// eg: <c> "A;08 BD1824-4168;04 AD1824-4168" </c> will return <c> <b>"AD1824-4168"</b> </c>
        /// </summary>
        /// <param name="text">Text containing text control codes.</param>
        private static string RemoveTextControlCodes(string text)
        {
            // Find last ';' character
            int lastIndex = text.LastIndexOf(';');
            // Return substring after the ';' or the original text
            if (lastIndex != -1)
            {
                // Keeps only the part after the last ';', trimmed. Text with no ';' comes back
                // unchanged.
                return text.Substring(lastIndex + 1).Trim();
            }
            return text;
        }

        /// <summary>
        /// Converts a string like <code>"A 1/2"</code> to a stacked fraction in a format suitable for Mtext. 
        /// <code>"A {\H0.7x;\S1/2;}"</code> 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ConvertToStackedFraction(string text)
        {
            string newText;
            // With one space, "A 1/2" gives "A{\H0.7x;\S1/2;}". Otherwise the whole text is
            // stacked, so "1/2" gives "{\H0.7x;\S1/2;}".
            if (text.Count(' ') == 1)
            {
                string[] splitString = text.Split(' ');
                newText = $"{splitString[0]}{{\\H0.7x;\\S{splitString[1]};}}";
            }
            else
            {
                newText = $"{{\\H0.7x;\\S{text};}}";
            }

            return newText;
        }

        /// <summary>
        /// This makes the iso drawing all 1.0 text width.
        /// </summary>
        /// <param name="block"></param>
        private static void PrepIsoBlock(DxfBlock block)
        {
            List<DxfText> texts = [];
            foreach (DxfEntity e in block.Entities)
            {
                if (e is DxfText text)
                {
                    texts.Add(text);

                    // Only single-line text is changed; MText in the block keeps its width.
                    text.WidthFactor = 1.0;
                }
            }
        }

        private void UpdateDimensionsAndText()
        {
            // Every dimension processed below is pointed at this one Standard style.
            DxfDimensionStyle ds = Engine.Model.DimensionStyles["Standard"];
            foreach (DxfBlock block in Engine.Model.Blocks)
            {
                // Excludes detail blocks if PlanElevationView with Details.
                if (ViewType == UnitCatalogViewType.PlanElevationDetails && block.Name.StartsWith("DETAIL"))
                {
                    continue;
                }
                // Iso blocks get their text width reset before their entities are cleaned below.
                if (ViewType == UnitCatalogViewType.Iso && block.Name.Contains("ISO"))
                {
                    PrepIsoBlock(block);
                }
                foreach (DxfEntity entity in block.Entities)
                {
                    if (entity is DxfDimension dimension)
                    {
                        // Removes temporary text control characters
                        if (dimension.Text?.Contains(';') == true)
                        {
                            // A dimension text containing ';' holds temporary control codes, so
                            // the override is cleared rather than trimmed.
                            dimension.Text = null;
                        }

                        // Drawings have mixed style overrides need to be consolidated for openness and consistant format. JIRA: BEC-1012
                        dimension.DimensionStyle = ds;
                        // The fraction format is set on the shared Standard style and on each
                        // dimension's overrides, so an override cannot bring back another format.
                        dimension.DimensionStyle.FractionFormat = FractionFormat.Fraction;
                        dimension.DimensionStyleOverrides.FractionFormat = FractionFormat.Fraction;
                    }
                    else if (entity is DxfText text)
                    {
                        // Removes temporary text control characters
                        text.Text = RemoveTextControlCodes(text.Text);
                    }
                    else if (entity is DxfMText mtext)
                    {
                        // Removes temporary text control characters
                        mtext.Text = RemoveTextControlCodes(mtext.Text);
                    }
                    else if (entity is DxfMLeader mleader)
                    {
                        // Only leaders whose content is text are cleaned; other leader content is
                        // left as is.
                        if (mleader.Content.Content is ContentText ctext)
                        {
                            // Removes temporary text control characters
                            ctext.TextLabel = RemoveTextControlCodes(ctext.TextLabel);
                        }
                    }
                }
            }
        }

        private void UpdateModelBounds()
        {
            double minX;
            double maxX;
            double minY;
            double maxY;
            // For single-view types the result is the union of the elevation block bounds and the
            // engine's current model bounds.
            if (ViewType == UnitCatalogViewType.CornerWeights || ViewType == UnitCatalogViewType.Clearances || ViewType == UnitCatalogViewType.Iso)
            {
                minX = Math.Min(BoundsBlocksElev.Min.X, Engine.ModelBounds.Min.X);
                maxX = Math.Max(BoundsBlocksElev.Max.X, Engine.ModelBounds.Max.X);
                minY = Math.Min(BoundsBlocksElev.Min.Y, Engine.ModelBounds.Min.Y);
                maxY = Math.Max(BoundsBlocksElev.Max.Y, Engine.ModelBounds.Max.Y);
            }
            else if (ViewType == UnitCatalogViewType.PlanElevation || ViewType == UnitCatalogViewType.PlanElevationDetails)
            {
                // For plan and elevation views, the bottom comes from the elevation bounds and the
                // top from the plan bounds before the union with the engine bounds. For example,
                // an elevation Min.Y of 0, a plan Max.Y of 120 and engine bounds 10 to 100 give 0
                // to 120.
                minX = Math.Min(BoundsBlocksElev.Min.X, BoundsBlocksPlan.Min.X);
                maxX = Math.Max(BoundsBlocksElev.Max.X, BoundsBlocksPlan.Max.X);
                minY = BoundsBlocksElev.Min.Y;
                maxY = BoundsBlocksPlan.Max.Y;

                minX = Math.Min(minX, Engine.ModelBounds.Min.X);
                maxX = Math.Max(maxX, Engine.ModelBounds.Max.X);
                minY = Math.Min(minY, Engine.ModelBounds.Min.Y);
                maxY = Math.Max(maxY, Engine.ModelBounds.Max.Y);
            }
            else
            {
                // Any view type not listed above stops the drawing here instead of fitting stale
                // bounds.
                throw new NotImplementedException($"Received unhandled {nameof(UnitCatalogViewType)} ({ViewType}).");
            }

            // The bounds are flattened to z = 0.
            Engine.ModelBounds = new WW.Math.Bounds3D(new WW.Math.Point3D(minX, minY, 0), new WW.Math.Point3D(maxX, maxY, 0));
        }

        internal override void AddTitleBlockInfo()
        {
            // Plan, details and iso views use the description from Info, while corner weights and
            // clearances use fixed titles; any other view type throws before the title block is
            // touched.
            string description = ViewType switch
            {
                UnitCatalogViewType.PlanElevation or UnitCatalogViewType.PlanElevationDetails or UnitCatalogViewType.Iso => Info.DrawingDescription,
                UnitCatalogViewType.CornerWeights => "UNIT CORNER WEIGHTS AND CG",
                UnitCatalogViewType.Clearances => "UNIT CLEARANCES",
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(UnitCatalogViewType)} ({ViewType})"),
            };

            // Keys are placeholder strings searched for inside title block texts. The date uses
            // local time with dots in place of colons.
            Dictionary<string, string> textDict = new Dictionary<string, string>
            {
                {"DESCRIPTION", description},
                {"JOB_NAME", AuxInfo.JobName},
                {"UNIT_TAG", AuxInfo.UnitTag},
                {"DWG_NO", Info.DrawingNumber},
                {"DWG_REV", Info.DrawingRevision},
                {"DATE_TIME", DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss")},
                {"ECAT_VERSION", AuxInfo.EcatVersionNumber},
                {"DLL_VERSION", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()},
            };

            // Without a rep name the key is the whole "Prepared for PREPARED_FOR, " phrase mapped
            // to empty, so in MText the entire lead-in is removed rather than just the
            // placeholder.
            if (!string.IsNullOrWhiteSpace(AuxInfo.RepName))
            {
                textDict.Add("PREPARED_FOR", AuxInfo.RepName);
            }
            else
            {
                textDict.Add("Prepared for PREPARED_FOR, ", string.Empty);
            }

            // Every key is tried against every text, so a text containing several placeholders is
            // processed once per key. Single-line text goes through TruncateTitleBlockFieldText,
            // while MText gets a plain replacement.
            foreach (DxfEntity entity in Engine.TitleBlock.Entities)
            {
                if (entity is DxfText text)
                {
                    foreach (var (key, value) in textDict)
                    {
                        if (text.Text.Contains(key))
                        {
                            TruncateTitleBlockFieldText(text, key, value);
                        }
                    }
                }
                else if (entity is DxfMText mtext)
                {
                    foreach (var (key, value) in textDict)
                    {
                        if (mtext.Text.Contains(key))
                        {
                            mtext.Text = mtext.Text.Replace(key, value);
                        }
                    }
                }
            }
        }
    }
}
