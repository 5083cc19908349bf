/*
 * Holds the shared state and sizing rules that unit drawings build on. The constructor unpacks a
 * drawing package and its feature string into generation, box-size and option flags plus base
 * dimensions. Derived classes drive a drawing through CreateDrawings, Initialize and Finalize. The
 * remaining members compute expected model bounds and plan-to-elevation spacing, and fit the paper
 * viewport to a sheet's aspect ratio. They also pick the template, dimension rounding and minimum
 * offset, and fill the title block's text placeholders on the engine. Weight-derived sizes are
 * read live from the package's weight data, so Weights must be set before any of them is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Model;
using WW;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace QUANOTO.Platform.Drawing
{
    internal abstract class DynamicDrawing
    {
        protected readonly DrawingEngine Engine;
        protected readonly DrawingPackage Package;
        /// <summary>
        /// Unlike its neighbours this field is not readonly, so it can be replaced after
        /// construction; it starts as the package's DrawingBlocks.
        /// </summary>
        protected DrawingBlocks Blocks;
        protected readonly AuxInfo AuxInfo;
        protected readonly WeightPackage Weights;
        protected readonly FeatureString Fs;
        protected readonly PerformanceDAO Dao;

        internal readonly Entity.UnitClearance Clearances;

        protected readonly DrawingTypes Type;
        protected readonly DrawingMethod Method;

        protected readonly string Fstr;
        protected readonly string Gen;
        protected readonly string BoxSize;

        /// <summary>
        /// Each Is-prefixed RN, RQ and RZ flag is assigned in the same statement as its short-named
        /// twin, so each pair always holds the same value.
        /// </summary>
        protected readonly bool H3;
        protected readonly bool V3;
        protected readonly bool SB;
        protected readonly bool H3V3SB;
        protected readonly bool H3V3;
        protected readonly bool V3SB;
        protected readonly bool RQ;
        protected readonly bool RZ;
        protected readonly bool RN;
        protected readonly bool RNA;
        protected readonly bool RNB;
        protected readonly bool RNC;
        protected readonly bool RND;
        protected readonly bool RNE;
        protected readonly bool IsRn;
        protected readonly bool IsRq;
        protected readonly bool IsRz;
        protected readonly bool IsRna;
        protected readonly bool IsRnb;
        protected readonly bool IsRnc;
        protected readonly bool IsRncHorizontal;
        protected readonly bool IsRncHorizontalLeftReturn;
        protected readonly bool IsRncHorizontalEndReturn;
        protected readonly bool IsRnd;
        protected readonly bool IsRne;
        protected readonly bool IsRqHorizontal;

        protected readonly bool HasAcCondenser;
        protected readonly bool HasWcCondenser;
        protected readonly bool HasHeatWheel;
        protected readonly bool HasFixedPlate;
        protected readonly bool HasOaPreheat;
        protected readonly bool HasOaPreheatAndExternalEaFan;
        protected readonly bool HasExternalEaFan;

        /// <summary>
        /// Set once in the constructor, from the block set or from the package depending on
        /// generation; ShippingHeight_in stays 0 except for RNE and RZ.
        /// </summary>
        protected readonly double BaseWidth_in;
        protected readonly double BaseLength_in;
        protected readonly double UnitHeight_in;
        protected readonly double ShippingHeight_in;

        /// <summary>
        /// These forward to the weight package on every access rather than caching, so the
        /// constructor can only test preheat and exhaust-fan sizes after Weights is assigned.
        /// </summary>
        protected double OAElectricPreheatLength_in => this.Weights.OAElectricPreheatLength_in;
        protected double OAElectricPreheatWidth_in => this.Weights.OAElectricPreheatWidth_in;
        protected double ExhaustFanSectionLength_in => this.Weights.ExhaustFanSectionLength_in;
        protected double CondenserSectionPosition_in => this.Weights.CondenserSectionPosition_in;
        protected double CondenserSectionLength_in => this.Weights.CondenserSectionLength_in;
        protected double CondenserSectionWidth_in => this.Weights.CondenserSectionWidth_in;

        /// <summary>
        /// Format string that takes the missing block names as its single argument.
        /// </summary>
        internal const string MissingBlocksFmt = "The following block(s) are missing from the master drawing: '{0}'";
        /// <summary>
        /// Names of layers to keep from the master drawing; seeded in the constructor from the
        /// factory, and the dimensions drawing copies it into the engine during Initialize.
        /// </summary>
        protected readonly HashSet<string> LayersToImport = new HashSet<string>();

        protected DynamicDrawing(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao, DrawingTypes type, DrawingMethod method)
        {
            this.Engine = engine;
            this.Package = package;
            // The package-derived references are captured first because every flag and size
            // computed below reads them.
            this.Blocks = this.Package.DrawingBlocks;
            this.AuxInfo = this.Package.AuxInfo;
            this.Weights = this.Package.Weights;
            this.Fs = this.Package.FeatureString;
            this.Fstr = this.Fs.FullFeatureString;
            this.Gen = this.Fs.Gen;
            this.BoxSize = this.Fs.UnitDetails.BoxSize;
            this.Dao = dao;
            this.Type = type;
            this.Method = method;
            
            // Gen comparisons are exact and case-sensitive; a Gen matching none of these leaves
            // every generation flag false and sends sizing to the package branch below.
            this.H3 = this.Gen == "H3";
            this.V3 = this.Gen == "V3";
            this.SB = this.Gen == "SB";
            this.H3V3SB = this.H3 || this.V3 || this.SB;
            this.V3SB = this.V3 || this.SB;
            this.RN = this.IsRn = this.Gen == "RN";
            // Box-size flags also require RN, so a BoxSize of "C" on another generation still
            // leaves RNC false.
            this.RNA = this.IsRna = this.RN && this.BoxSize == "A";
            this.RNB = this.IsRnb = this.RN && this.BoxSize == "B";
            this.RNC = this.IsRnc = this.RN && this.BoxSize == "C";
            this.RND = this.IsRnd = this.RN && this.BoxSize == "D";
            this.RNE = this.IsRne = this.RN && this.BoxSize == "E";
            this.RQ = this.IsRq = this.Gen == "RQ";
            this.RZ = this.IsRz = this.Gen == "RZ";

            // H3, V3, SB, RNE and RZ take their overall size from the block set; every other case
            // uses the package's unit dimensions.
            if (this.H3V3SB || this.RNE || this.RZ)
            {
                this.BaseWidth_in = this.Blocks.UnitWidth_in;
                this.BaseLength_in = this.Blocks.UnitLength_in;
                this.UnitHeight_in = this.Blocks.UnitHeight_in;
            }
            else
            {
                this.BaseWidth_in = this.Package.UnitWidth;
                this.BaseLength_in = this.Package.UnitLength;
                this.UnitHeight_in = this.Package.UnitHeight;
            }

            // Only RNE and RZ get a fixed shipping height; every other unit keeps 0.
            if (this.RNE)
                this.ShippingHeight_in = 102;
            else if (this.RZ)
                this.ShippingHeight_in = 101;
            else
                this.ShippingHeight_in = 0;

            // The horizontal-discharge flags stay false unless that unit option is set, and the
            // return-side flags are only evaluated for an RNC unit.
            if (this.Fs.UnitOptions.Has_HorizontalDischarge)
            {
                this.IsRncHorizontal = this.RNC;
                this.IsRqHorizontal = this.RQ;
                if (this.IsRncHorizontal)
                {
                    // The null-forgiving cast expects an RNC feature string to be a
                    // Rooftop2UnitFeatureString; if the as-cast yields null, reading F2 throws
                    // NullReferenceException.
                    var fs = (this.Fs as Rooftop2UnitFeatureString)!;
                    var f2 = fs.F2;
                    this.IsRncHorizontalLeftReturn = f2 == "Z";
                    this.IsRncHorizontalEndReturn = "V1".Contains(f2);
                }
            }

            this.HasAcCondenser = this.Fs.UnitOptions.Has_AirCooledCond;
            this.HasWcCondenser = this.Fs.UnitOptions.Has_WaterCooledCond;
            this.HasHeatWheel = this.Fs.UnitOptions.Has_HeatWheel;
            this.HasFixedPlate = this.Fs.UnitOptions.Has_FixedPlateEnergyRecovery;
            // An external exhaust fan needs an EA fan on a non-RND unit with neither a heat wheel
            // nor an empty heat wheel; a later step also requires a positive exhaust fan section
            // length.
            this.HasExternalEaFan = !this.RND && !this.HasHeatWheel && !this.Fs.UnitOptions.Has_EmptyHeatWheel && this.Fs.UnitOptions.Has_EAFan;
            // Preheat counts only when both preheat dimensions from the weight data are positive,
            // so the option with a zero size is treated as absent.
            this.HasOaPreheat = this.Fs.UnitOptions.Has_OAPreHeat && this.OAElectricPreheatLength_in > 0 && this.OAElectricPreheatWidth_in > 0;
            this.HasExternalEaFan &= this.ExhaustFanSectionLength_in > 0;
            // Computed only after both inputs are final, including the fan length check just
            // above.
            this.HasOaPreheatAndExternalEaFan = this.HasOaPreheat && this.HasExternalEaFan;
            // Clearances and the kept layers both come from the factory, using the same feature
            // string and DAO.
            this.Clearances = DrawingFactory.GetUnitClearances(this.Fs, this.Dao);
            this.LayersToImport.UnionWith(DrawingFactory.GetLayersToKeep(this.Fs, this.Dao));
        }

        /// <summary>
        /// Runs the whole drawing sequence and returns the produced files.
        /// </summary>
        internal abstract List<DrawingFile> CreateDrawings();

        protected abstract void Initialize();

        /// <summary>
        /// Receives the output list that finished drawing files are appended to.
        /// </summary>
        protected abstract void Finalize(List<DrawingFile> output);

        protected void DrawDebugPlacementMarker(Point3DC location, int colorRgb = 0xff0000)
        {
        }

        protected void DrawDebugBox(Point3D ll, Point3D ur, double textHeight, int colorRgb = 0xff)
        {
        }

        protected void DrawDebugBox(Point2D ll, Point2D ur, double textHeight, int colorRgb = 0xff)
        {
            this.DrawDebugBox(new Point3D(ll,0), new Point3D(ur,0), textHeight, colorRgb);
        }

        protected void DrawDebugPlanElevationLabels(int colorRgb = 0xff0000)
        {
        }

        /// <summary>
        /// Bounds start at the origin with Z at 0, and X spans the base length. Y reaches the far
        /// edge of the first block in plan (its placement Y plus width) when there is a first
        /// block, or the base width otherwise. Example: a first block at plan Y 6 with width 90
        /// gives maxY 96.
        /// </summary>
        internal WW.Math.Bounds3D GetDrawingExpectedModelBounds()
        {
            #region BoundsElemiation
            
            const double minX = 0;
            double maxX;

            if (this.Blocks.First != null)
            {
                maxX = this.BaseLength_in;
            }
            else
            {
                maxX = this.BaseLength_in;
            }

            #endregion

            #region BoundsPlan

            const double minY = 0;
            double maxY;

            if (this.Blocks.First != null)
            {
                maxY = this.Blocks.First.PlanPlacement.Y + this.Blocks.First.Width_in;
            }
            else
            {
                maxY = this.BaseWidth_in;
            }

            #endregion

            return new WW.Math.Bounds3D(new WW.Math.Point3D(minX, minY, 0), new WW.Math.Point3D(maxX, maxY, 0));
        }

        /// <summary>
        /// Starts at 45 for H3, V3 and SB, adds 40 for any other generation and 20 more when there
        /// are shipping splits. Example: a non-H3V3SB unit with splits gets 45 + 40 + 20 = 105.
        /// </summary>
        internal double GetDrawingPlanElevationDistance()
        {
            var result = 45d;
            if (!this.H3V3SB)
                result += 40;
            if (this.Package.DrawingBlocks.NumberOfShippingSplits > 0)
                result += 20;
            return result;
        }

        /// <summary>
        /// Fits the paper-space viewport to the sheet's aspect ratio by growing the model bounds in
        /// Y about their centre, never by shrinking them.
        /// </summary>
        internal void SetViewPortBounds(double? shrinkFactor = null)
        {
            // Curb details replace any earlier model bounds with fixed margins around the base
            // footprint: 60 on each side in X, 100 below and 30 above in Y.
            if (this.Type == DrawingTypes.CurbDetails)
            {
                this.Engine.ModelBounds = new WW.Math.Bounds3D(
                    new WW.Math.Point3D(-60, -100, 0),
                    new WW.Math.Point3D(this.BaseLength_in + 60, this.BaseWidth_in + 30, 0));
            }
            var modelLength = this.Engine.ModelBounds.Delta.X;
            var modelWidth = this.Engine.ModelBounds.Delta.Y;
            // A zero width with a positive length gives an infinite ratio, which takes the
            // expansion branch.
            var modelRatio = modelLength / modelWidth;
            var paperRatio = this.Engine.IsLandscape ? 1.513 : 0.846;
            // RZ unit details use their own ratio regardless of orientation.
            if (this.RZ && this.Type == DrawingTypes.UnitDetails)
            {
                paperRatio = 1.571;
            }
            // When the model is no wider than the paper ratio, the viewport uses the model bounds
            // unchanged and the shrink factor is left as it was.
            if (modelRatio <= paperRatio)
            {
                this.Engine.ModelPaperSpaceBounds = this.Engine.ModelBounds;
            }
            else
            {
                // expand my model height to make the viewport into the correct aspect ratio
                var widthDelta = (((modelLength/paperRatio)-modelWidth)*0.5);
                // Example, landscape: a 300 by 100 model has ratio 3, so widthDelta = (300 / 1.513
                // - 100) / 2 ≈ 49.1, which grows the height to about 198.3 and brings the ratio
                // down to 1.513.
                this.Engine.ModelPaperSpaceBounds = new WW.Math.Bounds3D(
                    new WW.Math.Point3D(this.Engine.ModelBounds.Corner1.X, this.Engine.ModelBounds.Corner1.Y-widthDelta, 0),
                    new WW.Math.Point3D(this.Engine.ModelBounds.Corner2.X, this.Engine.ModelBounds.Corner2.Y+widthDelta, 0));
                // Expansion resets the shrink factor to 0.1, which an explicit argument still
                // overrides below.
                this.Engine.PaperSpaceModelViewShrinkFactor = 0.1;
            }

            if (shrinkFactor != null)
                this.Engine.PaperSpaceModelViewShrinkFactor = shrinkFactor.Value;
        }

        /// <summary>
        /// Uses the same aspect fitting as the other overload, but the ratio and optional shrink
        /// factor come from the layout template, and curb-detail bounds are not replaced.
        /// </summary>
        internal void SetViewPortBounds(LayoutTemplate layout)
        {
            var modelLength = this.Engine.ModelBounds.Delta.X;
            var modelWidth = this.Engine.ModelBounds.Delta.Y;
            var modelRatio = modelLength / modelWidth;
            var paperRatio = layout.ContentRatio;
            if (modelRatio <= paperRatio)
            {
                this.Engine.ModelPaperSpaceBounds = this.Engine.ModelBounds;
            }
            else
            {
                // expand my model height to make the viewport into the correct aspect ratio
                var widthDelta = (((modelLength / paperRatio) - modelWidth) * 0.5);
                this.Engine.ModelPaperSpaceBounds = new WW.Math.Bounds3D(
                    new WW.Math.Point3D(this.Engine.ModelBounds.Corner1.X, this.Engine.ModelBounds.Corner1.Y - widthDelta, 0),
                    new WW.Math.Point3D(this.Engine.ModelBounds.Corner2.X, this.Engine.ModelBounds.Corner2.Y + widthDelta, 0));
                this.Engine.PaperSpaceModelViewShrinkFactor = 0.1;
            }

            if (layout.ShrinkFactor.HasValue)
                this.Engine.PaperSpaceModelViewShrinkFactor = layout.ShrinkFactor.Value;
        }

        /// <summary>
        /// Only unit details vary the template: V3 or SB get the portrait sheet, checked before RZ,
        /// which gets the signature sheet; every other combination gets the landscape sheet.
        /// </summary>
        internal string GetTemplateName()
        {
            if (this.Type == DrawingTypes.UnitDetails)
            {
                if (this.V3SB)
                    return "A Portrait";
                if (this.RZ)
                    return "A Landscape Signature";
            }

            return "A Landscape";
        }

        internal double GetDimensionRounding()
        {
            // RZ and RNE round dimensions to half inches; all other generations round to eighths.
            return this.RZ || this.RNE ? 0.5 : 0.125;
        }

        internal double GetMinDimensionOffset()
        {
            // H3, V3 and SB use the smaller minimum offset of 7 instead of 12.
            return H3V3SB ? 7.0 : 12.0;
        }

        /// <summary>
        /// Without '=' the placeholder is replaced in place. With '=' the text after it is an X
        /// limit: the whole text becomes the replacement and is trimmed one character at a time
        /// from the end until its bounds fit. Example: "JOB_NAME=250" becomes the job name,
        /// shortened until TextBounds.Max.X is at most 250.
        /// </summary>
        protected static void TruncateTitleBlockFieldText(DxfText text, string placeholder, string replacement)
        {
            var index = text.Text.IndexOf('=');
            if (index < 0)
            {
                text.Text = text.Text.Replace(placeholder, replacement);
            }
            else
            {
                // double.Parse uses the current culture and throws if the text after '=' is not a
                // number.
                var boundsXMax = double.Parse(text.Text[(index + 1)..]);
                text.Text = replacement;
                while (text.TextBounds.Max.X > boundsXMax)
                {
                    text.Text = text.Text[..^1];
                }
            }
        }

        /// <summary>
        /// Maps the drawing type to a title, builds placeholder-to-value pairs, and applies each
        /// pair to every title-block text that contains its placeholder; any other drawing type
        /// throws NotImplementedException.
        /// </summary>
        internal virtual void AddTitleBlockInfo()
        {
            var dt = this.Type switch
            {
                DrawingTypes.UnitDetails => "Unit Detail",
                DrawingTypes.CurbDetails => "Curb Detail",
                DrawingTypes.UnitConnectionDetails => "Unit Connections",
                DrawingTypes.UnitBlockDimensionsDrawing => "Unit Dimensions Detail",
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(DrawingTypes)} ({this.Type}).")
            };
            // Clearance values are joined in the same order as CLEARANCE_NAMES, weights are
            // formatted with no decimals, and DATE uses the local clock in year-month-day form.
            var tbReplacements = new Dictionary<string, string>()
            {
                { "JOB_NAME", AuxInfo.JobName },
                { "UNIT_TAG", AuxInfo.UnitTag },
                { "FEATURE_STRING", Fstr },
                { "CLEARANCE_NAMES", "FRONT/BACK/LEFT/RIGHT/TOP/BOTTOM" },
                { "CLEARANCE_VALUES", $"{Clearances.Front_in}/{Clearances.Back_in}/{Clearances.Left_in}/{Clearances.Right_in}/{Clearances.Top_in}/{Clearances.Bottom_in}" },
                { "DRAWING_TYPE", dt },
                { "WEIGHTS", $"{Weights.ShippingWeight:f0}/{Weights.OperatingWeight:f0} %%p5%%% lbs" },
                { "DATE", DateTime.Now.ToString("yyyy-MM-dd") },
                { "ECAT_VERSION", AuxInfo.EcatVersionNumber },
                { "DLL_VERSION", QUANOTO.Platform.Domain.Static.GetAssemblyVersion(System.Reflection.Assembly.GetExecutingAssembly()) }
            };
            foreach (DxfEntity entity in Engine.TitleBlock.Entities)
            {
                if (entity is not DxfText text) continue;
                // The text is rechecked for each placeholder, so one entity can take several
                // replacements, unless an '=' limit has already replaced its whole text.
                foreach (var (placeholder, replacement) in tbReplacements)
                {
                    if (!text.Text.Contains(placeholder)) continue;
                    TruncateTitleBlockFieldText(text, placeholder, replacement);
                }
            }
        }

    }
}
