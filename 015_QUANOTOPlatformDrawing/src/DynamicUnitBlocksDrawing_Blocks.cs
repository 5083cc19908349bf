/*
 * Builds a single drawing file for a unit made of blocks, with elevation and plan views. It
 * inserts each block's elevation and plan masters, then adds dimensions, weights, a CG marker,
 * shipping split dimensions and view labels. The constructor throws when any master block name is
 * missing from the engine. CreateDrawings runs a fixed order. GetBlockBounds first fills each
 * block's bounds and the bound and offset values stored on Dm, which later steps read. Dimensions
 * are queued with Dm.Add and drawn in one Dm.DrawDimensions call, then Dm is cleared. Several
 * steps grow Engine.ModelBounds, and UpdateModelBounds merges everything before the viewport is
 * sized.
 */
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace QUANOTO.Platform.Drawing {
    /// <summary>
    /// Each AddX method below works only through Engine and Dm. All view geometry comes from the
    /// inherited Blocks collection and unit sizes.
    /// </summary>
    internal sealed class DynamicUnitBlocksDrawing_Blocks : DynamicDrawing {

        /// <summary>
        /// Taken from the package's aux block. It is drawn and dimensioned only when
        /// Blocks.HasAuxBlock is true.
        /// </summary>
        private readonly DrawingBlock BlockAuxiliary;
        private readonly DimensionManager Dm;
        private readonly DimensionTypes DimensionTypes;

        /// <summary>
        /// Filled by AddDrawingBlocks only in its non-H3V3SB branch. So in H3V3SB mode it stays
        /// empty and AdjustShippingSplitBlock returns at once.
        /// </summary>
        private readonly List<DrawingBlock> ShippingSplits = new List<DrawingBlock>();


        #region Construction
        internal DynamicUnitBlocksDrawing_Blocks(
                DrawingEngine engine,
                DrawingPackage package,
                PerformanceDAO dao)
            : base(engine, package, dao, QUANOTO.Platform.Domain.Enum.DrawingTypes.Primary, DrawingMethod.UnitBlocksSpec) {

            BlockAuxiliary = package.DrawingBlocks.AuxBlock;
            DimensionTypes = package.DimensionTypes;

            // Built after the base constructor has set Fs and Blocks, since both are passed in
            // here.
            Dm = new DimensionManager(Fs, engine, Blocks);

            // Every block's elevation and plan names are checked before throwing, so a single
            // DataNullException lists all missing names. For example, missing "E1" and "P2" are
            // joined as E1', 'P2 inside MissingBlocksFmt.
            List<string> missingBlocks = new List<string>();
            foreach(var block in Blocks) {
                if(!engine.ContainsBlock(block.ElevName))
                    missingBlocks.Add(block.ElevName);
                if(!engine.ContainsBlock(block.PlanName))
                    missingBlocks.Add(block.PlanName);
            }

            if(missingBlocks.Count > 0)
                throw new DataNullException(Fs, string.Format(MissingBlocksFmt, string.Join("', '", missingBlocks)));
        }
        #endregion

        #region Drawing Creation
        /// <summary>
        /// Capacity 1, because Finalize adds exactly one DrawingFile.
        /// </summary>
        internal override List<DrawingFile> CreateDrawings() {
            List<DrawingFile> output = new List<DrawingFile>(1);

            // Must run before AddBlocks and AddAnnotations. It sets block ElevBounds/PlanBounds
            // and Dm's block bounds and offsets. AddCg, AdjustShippingSplitBlock and
            // AddLeftRightSideLabels read these values.
            GetBlockBounds();

            Initialize();
            AddBlocks();
            AddAnnotations();

            Finalize(output);
            return output;
        }

        protected override void Initialize() {
            // Portrait only when V3SB is set. Block dimension cloning is turned off for H3V3SB.
            Engine.IsLandscape = !V3SB;
            Engine.CloneBlockDimensions = !H3V3SB;

            WW.Math.Bounds3D modelBounds = GetDrawingExpectedModelBounds();

            Engine.Initialize(modelBounds);
            // The requested layers are added after Engine.Initialize. AddBlocks later enables
            // model layers by this same LayersToImport set.
            Engine.LayersToImport.UnionWith(LayersToImport);

            Engine.DimensionRounding = GetDimensionRounding();

            // AddAnnotations switches the active layer to these two names, so they must exist
            // before annotations are drawn.
            Engine.AddLayer("ecat_annotations", true);
            Engine.AddLayer("ecat_labels", true);

            Engine.AddPaperSpaceLayout("LayoutStandard", GetTemplateName());
            AddTitleBlockInfo();
        }

        protected override void Finalize(List<DrawingFile> output) {
            // Dimension bounds are merged into the model bounds before the viewport is set from
            // them.
            UpdateModelBounds();
            SetViewPortBounds((double?)null);

            // The PDF is created before Engine.Finalize builds the DrawingFile that is returned.
            Engine.CreatePdfDrawing(Type);

            output.Add(Engine.Finalize(Type));
        }
        #endregion

        #region Entity Creation
        /// <summary>
        /// Finds, in placed coordinates, the lowest and highest Y and the largest X over the
        /// elevation blocks and over the plan blocks. From these it derives Dm's block bounds and
        /// the offsets by which blocks reach past the unit box.
        /// </summary>
        private void GetBlockBounds() {
            Bounds3D bounds;
            double elevYmin = double.MaxValue;
            double elevYmax = double.MinValue;
            double elevXmax = double.MinValue;
            double planYmin = double.MaxValue;
            double planYmax = double.MinValue;
            double planXmax = double.MinValue;

            // Shipping split blocks are skipped, so they get no ElevBounds or PlanBounds here.
            foreach(var block in Blocks) {
                if(block.IsShippingSplit)
                    continue;   //split blocks were clipping the bounds

                //elevation
                bounds = Engine.GetMasterBlockBounds(block.ElevName);
                // The block keeps its master bounds without offset, while the running extremes add
                // the placement. For example, master Y from -2 to 40 placed at Y 10 contributes 8
                // and 50.
                block.ElevBounds = new Bounds2D(bounds);
                elevYmin = System.Math.Min(elevYmin, bounds.Min.Y + block.ElevPlacement.Y);
                elevYmax = System.Math.Max(elevYmax, bounds.Max.Y + block.ElevPlacement.Y);
                elevXmax = System.Math.Max(elevXmax, bounds.Max.X + block.ElevPlacement.X);

                //plan
                bounds = Engine.GetMasterBlockBounds(block.PlanName);
                block.PlanBounds = new Bounds2D(bounds);
                planYmin = System.Math.Min(planYmin, bounds.Min.Y + block.PlanPlacement.Y);
                planYmax = System.Math.Max(planYmax, bounds.Max.Y + block.PlanPlacement.Y);
                planXmax = System.Math.Max(planXmax, bounds.Max.X + block.PlanPlacement.X);
            }

            double elevXmin;
            double planXmin;

            // In H3V3SB mode the X range is fixed to 0..UnitLength_in, overriding the maxima just
            // gathered. Otherwise the left edge comes only from the first block's unplaced master
            // bounds.
            if(H3V3SB) {
                elevXmin = planXmin = 0;
                elevXmax = planXmax = Blocks.UnitLength_in;
            }
            else {
                elevXmin = System.Math.Round(Blocks.First.ElevBounds.Min.X, 3); //reduce the accumulation of floating point errors
                planXmin = System.Math.Round(Blocks.First.PlanBounds.Min.X, 3);
            }

            // With splits, the plan top is raised to at least UnitWidth_in + 18.5. For example,
            // width 90 and planYmax 95 give 108.5.
            if(Blocks.HasShippingSplits)
                planYmax = System.Math.Max(Blocks.UnitWidth_in + 18.5, planYmax);

            // All four Y extremes are rounded to 3 decimals, like the X minima above.
            elevYmin = System.Math.Round(elevYmin, 3);
            planYmin = System.Math.Round(planYmin, 3);
            elevYmax = System.Math.Round(elevYmax, 3);
            planYmax = System.Math.Round(planYmax, 3);



            Dm.BoundsBlocksElev = new Bounds2D(
                    new Point2D(elevXmin, elevYmin),
                    new Point2D(elevXmax, elevYmax));

            Dm.BoundsBlocksPlan = new Bounds2D(
                    new Point2D(planXmin, planYmin), new Point2D(planXmax, planYmax));



            // Each offset is how far the block extents pass the unit box, using absolute values.
            // For example, elevXmin -4 gives a left offset of 4, and elevXmax 130 with
            // UnitLength_in 120 gives a right offset of 10.
            Dm.OffsetElevLeft_in = System.Math.Abs(elevXmin);
            Dm.OffsetElevRight_in = System.Math.Abs(elevXmax) - Blocks.UnitLength_in;
            Dm.OffsetElevTop_in = System.Math.Abs(elevYmax) - Blocks.UnitHeight_in;
            Dm.OffsetElevBottom_in = System.Math.Abs(elevYmin);

            // Unlike the loop above, this includes split blocks. Enumerable.Min throws on an empty
            // sequence.
            double blockPlanYshift_min = System.Linq.Enumerable.Min(Blocks, c => c.PlanShiftY_in);
            Dm.OffsetPlanLeft_in = System.Math.Abs(planXmin);
            Dm.OffsetPlanRight_in = System.Math.Abs(planXmax) - Blocks.UnitLength_in;
            // First block plan Y + smallest PlanShiftY_in + UnitWidth_in - |planYmax|. For
            // example, 0 + 0 + 90 - 108.5 = -18.5.
            Dm.OffsetPlanTop_in = Blocks.First.PlanPlacement.Y + blockPlanYshift_min + Blocks.UnitWidth_in - System.Math.Abs(planYmax); ;
            Dm.OffsetPlanBottom_in = Blocks.First.PlanPlacement.Y - System.Math.Abs(planYmin);

            // The split offset never falls below 50. In the example above, -18.5 becomes 50.
            Dm.OffsetShippingSplit_in = System.Math.Max(50, Dm.OffsetPlanTop_in);
        }

        private void UpdateModelBounds() {
            // X spans both dimension bounds. Y runs from the elevation dimensions' bottom to the
            // plan dimensions' top.
            double xMin = System.Math.Min(Dm.BoundsDimensionsElev.Min.X, Dm.BoundsDimensionsPlan.Min.X);
            double xMax = System.Math.Max(Dm.BoundsDimensionsElev.Max.X, Dm.BoundsDimensionsPlan.Max.X);
            double yMin = Dm.BoundsDimensionsElev.Min.Y;
            double yMax = Dm.BoundsDimensionsPlan.Max.Y;


            //ensure elevation air handler block is in bounds
            xMin = System.Math.Min(xMin, Engine.ModelBounds.Min.X);
            xMax = System.Math.Max(xMax, Engine.ModelBounds.Max.X);

            // The union with the current model bounds means anything already added, such as label
            // text, is never cut off.
            yMin = System.Math.Min(yMin, Engine.ModelBounds.Min.Y);
            yMax = System.Math.Max(yMax, Engine.ModelBounds.Max.Y);

            Point3D min = new Point3D(xMin, yMin, 0);
            Point3D max = new Point3D(xMax, yMax, 0);

            // The result replaces Engine.ModelBounds with a new object, with Z set to 0 at both
            // corners.
            Engine.ModelBounds = new WW.Math.Bounds3D(DrawingEngine.ToWWPoint3D(min), DrawingEngine.ToWWPoint3D(max));
        }

        private void AddBlocks() {

            // Blocks go on layer zero. The annotation and label layers are only selected later, in
            // AddAnnotations.
            Engine.SetActiveLayer(Engine.ModelLayerZero);


            AddDrawingBlocks();
            AddAuxDrawingBlock();


            //enable only requested layers
            foreach(DxfLayer layer in Engine.Model.Layers) {
                // Every model layer is enabled exactly when its name is in LayersToImport.
                layer.Enabled = LayersToImport.Contains(layer.Name);
            }
        }

        /// <summary>
        /// Dimensions from the CG, aux and overall steps are only queued on Dm.
        /// </summary>
        private void AddAnnotations() {
            Engine.SetActiveLayer("ecat_annotations");
            AddCgAndCornerWeights();
            AddAuxBlockDimensions();
            AddOverallDimensions();
            // Split plan inserts are moved before Dm.DrawDimensions runs.
            AdjustShippingSplitBlock();
            Dm.DrawDimensions(true);
            // These two steps draw directly through Engine after DrawDimensions. They read
            // Dm.BoundsDimensionsPlan and Dm.ChainsEV at that point.
            AddShippingSplitDimensions();
            AddShippingOverallHeightDimensions();

            Engine.SetActiveLayer("ecat_labels");
            AddDebugText();
            AddBlockText();
            AddLeftRightSideLabels();
            // Runs last because AddLeftRightSideLabels still reads Dm's bounds.
            Dm.Clear();
        }

        /// <summary>
        /// Draws nothing unless the DebugText flag is set and the weight debug string is not blank.
        /// </summary>
        private void AddDebugText() {
            if(!DimensionTypes.HasFlag(DimensionTypes.DebugText) || string.IsNullOrWhiteSpace(Weights.DebugString))
                return;


            // Paper space position: X 4.5, and Y 199 in landscape or 260 in portrait.
            Point3D pos = new Point3D(4.5, Engine.IsLandscape ? 199 : 260, 0);

            if(H3V3SB) {
                var sum = DrawingFactory.CreateUnitBlocksDrawingDebugText(Package);
                sum.Add(" ");
                sum.Add("Weight Debug:");

                // The debug string is split on Environment.NewLine, and empty lines are dropped.
                sum.AddRange(Package.Weights.DebugString.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries));

                Engine.DrawPaperSpaceMultilineText(sum, pos, 1.2);
            }
            else {
                List<string> weightDebugList = new List<string>() { "Weight Debug:" };
                weightDebugList.AddRange(Package.Weights.DebugString.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries));

                var debugList = DrawingFactory.CreateUnitBlocksDrawingDebugText(Package);
                // The combined list is used when the two line counts total under 78; the blank
                // separator line is not counted. For example, 30 weight lines and 50 package lines
                // make 80, so two columns are drawn.
                if(weightDebugList.Count + debugList.Count < 78d) {
                    debugList.Add(" ");
                    debugList.AddRange(weightDebugList);
                    Engine.DrawPaperSpaceMultilineText(debugList, pos, 1.2);
                }
                else {
                    Engine.DrawPaperSpaceMultilineText(weightDebugList, pos, 1.2);

                    // The second column starts at X 218 in landscape or 150 in portrait, on the
                    // same Y as the first.
                    pos = new Point3D(Engine.IsLandscape ? 218 : 150, Engine.IsLandscape ? 199 : 260, 0);
                    Engine.DrawPaperSpaceMultilineText(debugList, pos, 1.2);
                }
            }
        }

        /// <summary>
        /// In H3V3SB mode, mirrored blocks are inserted with scale (-1,1,1) to flip them in X. A
        /// plan insert is made only when IsDrawnPlanView is true, and red placement markers are
        /// drawn. The other mode always inserts both views unscaled and records split blocks.
        /// </summary>
        private void AddDrawingBlocks() {
            if(H3V3SB) {
                Point3D plusMirror = Point3D.One;
                Point3D minusMirror = new Point3D(-1, 1, 1);
                Point3D block_scale;

                foreach(DrawingBlock block in Blocks) {
                    block_scale = block.IsMirrored ? minusMirror : plusMirror;

                    Engine.AddBlockFromMaster(block.ElevPlacement, block.ElevName, block_scale);
                    DrawDebugPlacementMarker(block.ElevPlacement, DrawingEngine.Red);
                    if(block.IsDrawnPlanView) {
                        Engine.AddBlockFromMaster(block.PlanPlacement, block.PlanName, block_scale);
                        DrawDebugPlacementMarker(block.PlanPlacement, DrawingEngine.Red);
                    }
                }
            }
            else {
                foreach(DrawingBlock block in Blocks) {

                    Engine.AddBlockFromMaster(block.ElevPlacement, block.ElevName);
                    Engine.AddBlockFromMaster(block.PlanPlacement, block.PlanName);

                    // Only this branch fills ShippingSplits.
                    if(block.IsShippingSplit)
                        ShippingSplits.Add(block);
                }
            }
        }

        /// <summary>
        /// Moves every plan insert of a split block's master up by one shared offset. The first
        /// block's plan Y cancels out, so the offset equals BaseWidth_in + OffsetShippingSplit_in -
        /// (165 or 207).
        /// </summary>
        private void AdjustShippingSplitBlock() {
            if(ShippingSplits.Count == 0)
                return;

            double shippingSplit_offset = 0;

            // Uses 165 when BoxSize is a substring of "ABC", otherwise 207.
            double plan_shipping_shift_y = Blocks.First.PlanPlacement.Y + ("ABC".Contains(BoxSize) ? 165 : 207);
            // For example, BaseWidth_in 150, a split offset of 50 and BoxSize "B" give 150 + 50 -
            // 165 = 35 upward. A negative result moves the inserts down.
            shippingSplit_offset = Blocks.First.PlanPlacement.Y + BaseWidth_in + Dm.OffsetShippingSplit_in - plan_shipping_shift_y;

            //only split shift offset needs to change for unit blocks.  Do this by filtering entity inserts that are in the slice of blocks named and then shifting only them.
            var shippingBlockNames = ShippingSplits.Select(b => b.PlanName);

            // Duplicate plan names collapse, so each insert is moved once.
            HashSet<string> shippingBlockNameHashSet = new HashSet<string>();
            foreach(string name in shippingBlockNames)
                shippingBlockNameHashSet.Add(name);

            var shippingBlockInserts = new List<WW.Cad.Model.Entities.DxfInsert>();
            foreach(var o in Engine.Model.Entities) {
                // Matching is by block name alone. Any insert of a listed block in the model is
                // moved, including one placed by a non-split block that shares the name.
                if(o is WW.Cad.Model.Entities.DxfInsert i && shippingBlockNameHashSet.Contains(i.Block.Name))
                    shippingBlockInserts.Add(i);
            }

            // X is kept, Y is shifted, and Z is reset to 0.
            foreach(DxfInsert i in shippingBlockInserts)
                i.InsertionPoint = new WW.Math.Point3D(i.InsertionPoint.X, i.InsertionPoint.Y + shippingSplit_offset, 0);
        }

        private void AddShippingSplitDimensions() {
            // Needs both the ShippingSplitDim flag and at least one split.
            if(!DimensionTypes.HasFlag(DimensionTypes.ShippingSplitDim) || !Blocks.HasShippingSplits)
                return;

            double yMax = Blocks.UnitWidth_in;

            // One dimension per group from GetUnitSplits. Lengths and shipping weights are summed
            // over the blocks in the group.
            foreach(var u in Blocks.GetUnitSplits()) {
                double weightTotal = 0;
                double lengthTotal = 0;
                foreach(var b in u) {
                    weightTotal += b.WeightShipping;
                    lengthTotal += b.Length_in;
                }

                // The dimension starts at the group's first plan X, on the line at the first
                // block's plan Y + BaseWidth_in, and runs the summed length to the right.
                Point3D start = new Point3D(System.Linq.Enumerable.First(u).PlanPlacement.X, Blocks.First.PlanPlacement.Y + BaseWidth_in, 0);
                Point3D end = new Point3D(start.X + lengthTotal, start.Y, 0);
                // Both figures are rounded to whole numbers with \P as an MText line break. For
                // example, lengths 60 and 72.4 with weights 500.3 and 700.6 give 132\P(Wgt=1201
                // lbs).
                string text =
                    $"{System.Math.Round(lengthTotal, 0)}\\P(Wgt={System.Math.Round(weightTotal, 0)} lbs)";
                Engine.DrawLinearDimension(start, end, text, Dm.OffsetShippingSplit_in, true);

                // Tracks the highest reach, starting from UnitWidth_in. Only the top Y of
                // Dm.BoundsDimensionsPlan is replaced, so UpdateModelBounds and the labels make
                // room for these dimensions.
                yMax = System.Math.Max(yMax, end.Y + Dm.OffsetShippingSplit_in + 18.5);
            }

            Dm.BoundsDimensionsPlan = new Bounds2D(Dm.BoundsDimensionsPlan.Corner1, new Point2D(Dm.BoundsDimensionsPlan.Corner2.X, yMax));
        }

        /// <summary>
        /// Skipped for H3V3SB. Two left-side vertical dimensions are stacked 26 further out than
        /// the last elevation chain that starts at X 0.
        /// </summary>
        private void AddShippingOverallHeightDimensions() {
            if(H3V3SB)
                return;

            LinearDimensionChain maxChainLeft = Dm.ChainsEV.LastOrDefault(c => Mathematics.IsClose(0, c.Start_in.X));
            // For example, a chain offset of -10 gives -36 and then -62. With no such chain, the
            // values are -26 and -52.
            double shippingHeightAddedDim_maxChainLeft = maxChainLeft == null ? 0 : maxChainLeft.Offset_in;
            double dimOffsetInc = 26;
            shippingHeightAddedDim_maxChainLeft -= dimOffsetInc;

            Point3D start = Dm.OriginElevLeftTop_in;
            Point3D end = new Point3D(start.X, Dm.OriginElevLeftTop_in.Y - ShippingHeight_in, 0);
            // <> is the DXF placeholder for the measured value, followed by two more text lines.
            Engine.DrawLinearDimension(start, end, $"<>\\PSHIPPING\\PHEIGHT", shippingHeightAddedDim_maxChainLeft, true);

            shippingHeightAddedDim_maxChainLeft -= dimOffsetInc;
            end = new Point3D(start.X, start.Y - UnitHeight_in, 0);
            Engine.DrawLinearDimension(start, end, $"<>\\POVERALL\\PHEIGHT", shippingHeightAddedDim_maxChainLeft, true);
            // Only the overall height end point is added to the model bounds.
            Engine.ModelBounds.Update(DrawingEngine.ToWWPoint3D(end));
        }

        /// <summary>
        /// The aux block is inserted in both views at its own placements, only when
        /// Blocks.HasAuxBlock is true.
        /// </summary>
        private void AddAuxDrawingBlock() {
            if(Blocks.HasAuxBlock) {
                Engine.AddBlockFromMaster(BlockAuxiliary.ElevPlacement, BlockAuxiliary.ElevName);
                Engine.AddBlockFromMaster(BlockAuxiliary.PlanPlacement, BlockAuxiliary.PlanName);
            }
        }

        /// <summary>
        /// Text height is 2.5 in H3V3SB mode, otherwise the engine default. H3V3 then overrides it:
        /// 2.25 when BoxSize is a substring of "AB", 2.6 for "C", otherwise 3.25.
        /// </summary>
        private void AddBlockText() {
            double textSize = (H3V3SB ? 2.5 : Engine.DefaultTextHeight);

            if(H3V3) {
                if("AB".Contains(BoxSize))
                    textSize = 2.25;
                else if(BoxSize == "C")
                    textSize = 2.6;
                else
                    textSize = 3.25;
            }


            // Blocks without text, without a location string, or with an invalid location are
            // skipped.
            foreach(DrawingBlock block in Blocks) {
                if(string.IsNullOrWhiteSpace(block.Text) || string.IsNullOrWhiteSpace(block.TextLocationString))
                    continue;

                Location.Text loc = block.TextLocation;
                if(!loc.IsValid)
                    continue;

                Point3D pos;
                // Text starts at the block center in the chosen view. For a plan location with a
                // middle dimension, it shifts a quarter length: right normally, left when
                // mirrored. A mirrored block then moves one more full length left, because its
                // insert is flipped to extend left of the placement.
                if(H3V3SB) {
                    pos = loc.IsPlan ? new Point3D(block.PlanPlacement) : new Point3D(block.ElevPlacement);

                    // For example, placement X 100 and length 40: unmirrored with a middle
                    // location gives 100 + 20 + 10 = 130. Mirrored gives 100 + 20 - 10 - 40 = 70,
                    // 30 to the left of the placement.
                    pos.X += block.Length_in / 2;   //start at the center
                    pos.Y += loc.IsPlan ? block.Width_in / 2 : block.Height_in / 2;

                    if(loc.IsPlan) {
                        if(block.DimensionLocationsPV.Any(l => l.IsMiddle)) {
                            pos.X += block.Length_in * (block.IsMirrored ? (-0.25) : 0.25);
                        }
                    }

                    if(block.IsMirrored)
                        pos.X -= block.Length_in;
                }
                else {
                    // Outside H3V3SB, the first configured position is used as given.
                    pos = new Point3D(loc.Positions_in.First());
                }

                // Vertical locations are rotated by pi/2. Otherwise NaN is passed on as the
                // rotation.
                double rotation = loc.IsVertical ? System.Math.PI / 2 : double.NaN;

                double finalTextHeight = textSize;
                // Only plan locations cap the height with their own TextHeight_in. For example,
                // 3.25 capped by 2.0 gives 2.0.
                if(loc.HasTextHeight && loc.IsPlan) //don't check for elevation
                    finalTextHeight = System.Math.Min(textSize, loc.TextHeight_in);

                Engine.DrawMultilineText(block.Text, pos, finalTextHeight, rotation);
            }
        }

        /// <summary>
        /// Corner weights and the CG are drawn only outside H3V3SB mode.
        /// </summary>
        private void AddCgAndCornerWeights() {
            if(H3V3SB)
                return;

            AddCornerWeights();
            AddCg();
        }

        /// <summary>
        /// Returns when the corner weights are not valid. Each weight is placed 10 units diagonally
        /// outside a plan corner. Corners 1 and 2 sit below-left and above-left of the first block.
        /// Corners 4 and 3 sit above-right and below-right of the last block.
        /// </summary>
        private void AddCornerWeights() {
            if(!Weights.HasValidCornerWeights())
                return;

            const double texPad = 10;
            double fontHeight = 8;

            Point3D start;
            double xStart = Blocks.First.PlanPlacement.X;
            double yStart = Blocks.First.PlanPlacement.Y;
            double xEnd = Blocks.Last.PlanPlacement.X;
            double yEnd = Blocks.Last.PlanPlacement.Y;

            // f0 drops decimals with rounding. For example, 1234.6 becomes "1235 lbs".
            string weight1 = $"{Weights.Corner1Weight:f0} lbs";
            string weight2 = $"{Weights.Corner2Weight:f0} lbs";
            string weight3 = $"{Weights.Corner3Weight:f0} lbs";
            string weight4 = $"{Weights.Corner4Weight:f0} lbs";

            start = new Point3D(xStart - texPad, yStart - texPad, 0);
            Engine.DrawText(weight1, start, fontHeight, TextHorizontalAlignment.Right, TextVerticalAlignment.Top);

            start = new Point3D(xStart - texPad, yStart + Blocks.First.Width_in + texPad, 0);
            Engine.DrawText(weight2, start, fontHeight, TextHorizontalAlignment.Right, TextVerticalAlignment.Baseline);

            start = new Point3D(xEnd + Blocks.Last.Length_in + texPad, yEnd + Blocks.Last.Width_in + texPad, 0);
            Engine.DrawText(weight4, start, fontHeight, TextHorizontalAlignment.Left, TextVerticalAlignment.Baseline);

            start = new Point3D(xEnd + Blocks.Last.Length_in + texPad, yEnd - texPad, 0);
            Engine.DrawText(weight3, start, fontHeight, TextHorizontalAlignment.Left, TextVerticalAlignment.Top);
        }

        /// <summary>
        /// Runs when either CG flag is set and the corner weights are valid.
        /// </summary>
        private void AddCg() {
            if(!DimensionTypes.HasFlag(DimensionTypes.CGDimensions) && !DimensionTypes.HasFlag(DimensionTypes.ShippingSplitCG))
                return;

            if(!Weights.HasValidCornerWeights())
                return;


            double x0 = Blocks.First.PlanPlacement.X;
            double y0 = Blocks.First.PlanPlacement.Y;
            double y1 = Blocks.First.Width_in;  //unit height

            //draw CG circle
            double radius = 6;
            double fontHeight = radius / 1.375;
            // The CG is offset by the first block's plan placement. It is drawn in red as a radius
            // 6 circle, a small X of 0.5 unit spokes, and "CG" text 6 / 1.375 ≈ 4.36 high.
            Point3D cg = new Point3D(Weights.Cg.X + x0, Weights.Cg.Y + y0, 0);
            Point3D cgSpoke1 = new Point3D(cg.X - 0.5, cg.Y - 0.5, 0);
            Point3D cgSpoke1End = new Point3D(cg.X + 0.5, cg.Y + 0.5, 0);
            Point3D cgSpoke2 = new Point3D(cg.X - 0.5, cg.Y + 0.5, 0);
            Point3D cgSpoke2End = new Point3D(cg.X + 0.5, cg.Y - 0.5, 0);
            Engine.DrawCircle(cg, radius, DrawingEngine.Red);
            Engine.DrawLine(cgSpoke1, cgSpoke1End, DrawingEngine.Red);
            Engine.DrawLine(cgSpoke2, cgSpoke2End, DrawingEngine.Red);
            Engine.DrawText("CG", cg, fontHeight, DrawingEngine.Red, TextHorizontalAlignment.Center, TextVerticalAlignment.Middle);


            //draw CG dimensions
            //lenght from top
            Point3D dimLenStart = new Point3D(x0, y0 + y1, 0);
            // This dimension runs along the top edge of the first block, from its plan X to
            // Weights.Cg.X.
            Point3D dimLenStop = new Point3D(Weights.Cg.X, dimLenStart.Y, 0);

            double dimLenOffset = 0;

            // With splits, the offset is the split offset less the horizontal spacing. Otherwise
            // it is the largest amount by which a block's plan bounds top exceeds its width, plus
            // the spacing. Only blocks placed at or left of the stop X count, because the loop
            // breaks at the first block past it. For example, 3 and 5 with spacing 12 give 17.
            if(Blocks.HasShippingSplits) {
                dimLenOffset = Dm.OffsetShippingSplit_in - Dm.OffsetSpacingH_in;
            }
            else {
                foreach(DrawingBlock b in Blocks) {
                    if(b.PlanPlacement.X > dimLenStop.X)
                        break;

                    dimLenOffset = System.Math.Max(dimLenOffset, b.PlanBounds.Max.Y - b.Width_in);
                }
                dimLenOffset += Dm.OffsetSpacingH_in;
            }

            Dm.Add(new LinearDimension(dimLenStart, dimLenStop, dimLenOffset, false, true, DimensionPosition.Top), false);

            //width left
            Point3D dimWidStart = new Point3D(x0, y0, 0);
            // Vertical dimension on the left from the first block's plan Y up to the CG Y, offset
            // by -OffsetPlanLeft_in.
            Point3D dimWidStop = new Point3D(dimWidStart.X, y0 + Weights.Cg.Y, 0);
            Dm.Add(new LinearDimension(dimWidStart, dimWidStop, -Dm.OffsetPlanLeft_in, true, true, DimensionPosition.Left), true);
        }

        /// <summary>
        /// Needs the OverallDimensions flag. The elevation bottom always gets a BaseLength_in
        /// dimension.
        /// </summary>
        private void AddOverallDimensions() {
            if(!DimensionTypes.HasFlag(DimensionTypes.OverallDimensions))
                return;

            //width elevation master bottom (unit length) - ignore heights, shifts, and spacings
            Point3D start = Dm.OriginElevLeftBottom_in;
            Point3D end = new Point3D(start.X + BaseLength_in, start.Y, 0);
            Dm.Add(new LinearDimension(start, end, 0, false, false, DimensionPosition.Bottom), true);

            //length (unit width) - master block elevation left side - ignore widths, shifts, and spacings
            if(H3V3SB) {
                // A left unit height dimension is added only in H3V3SB mode.
                end = new Point3D(start.X, start.Y + UnitHeight_in, 0);
                Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Left), true);
            }


            //height on end opposite of master block, only when not the same.
            if(H3 && Mathematics.Difference(UnitHeight_in, Dm.Right.Height_in) > 0.5) {
                // Reached only for H3 when Mathematics.Difference of UnitHeight_in and
                // Dm.Right.Height_in is over 0.5. A right-side height of Dm.Right is then added.
                start = Dm.OriginElevRightBottom_in;
                end = new Point3D(start.X, start.Y + Dm.Right.Height_in, 0);
                Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Right), true);
            }


            // Exactly one plan-view variant runs. Shifted H3 with more than one block is checked
            // first, then V3SB with more than one block; anything else gets the single left width
            // dimension.
            if(H3 && Blocks.Count > 1 && Blocks.HasShiftedBlocks) {
                AddPlanViewDimensions_ShiftedH3();
            }
            else if(V3SB && Blocks.Count > 1) {
                AddPlanViewDimensions_V3SB();
            }
            else {
                AddPlanViewDimensions();
            }
        }

        private void AddPlanViewDimensions() {
            //left plan
            Point3D start = Dm.OriginPlanLeftBottom_in;
            // A single vertical BaseWidth_in dimension on the plan's left.
            Point3D end = new Point3D(start.X, start.Y + BaseWidth_in, 0);
            Dm.Add(new LinearDimension(start, end, 0, true, true, DimensionPosition.Left), true);
        }

        private void AddPlanViewDimensions_ShiftedH3() {
            //for 3H only, add width dims. to shifted section blocks
            Point3D start = Dm.OriginPlanLeftTop_in;
            // Measures from the top plan origins down to the plan Y of Dm.Left on the left and
            // Dm.Right on the right.
            Point3D end = new Point3D(start.X, Dm.Left.PlanPlacement.Y, 0);
            Dm.Add(new LinearDimension(start, end, 0, true, true, DimensionPosition.Left), true);

            start = Dm.OriginPlanRightTop_in;
            end = new Point3D(start.X, Dm.Right.PlanPlacement.Y, 0);
            Dm.Add(new LinearDimension(start, end, 0, true, true, DimensionPosition.Right), true);
        }

        /// <summary>
        /// Called only with more than one block. It adds the base length, the plan widths, the
        /// elevation heights for L-shaped or plain units, and an air handler step when the last
        /// block is the AH.
        /// </summary>
        private void AddPlanViewDimensions_V3SB() {
            double unitHeight = UnitHeight_in;
            double unitLength = BaseLength_in;

            DrawingBlock dimOriginBlock = Blocks.DimensionOrigin;

            // Dimensions start at X 0, on the elevation Y of Blocks.DimensionOrigin.
            double x = 0;
            double yE = dimOriginBlock.ElevPlacement.Y;

            //long base dimension
            Point3D start = new Point3D(x, yE, 0);
            Point3D end = new Point3D(x + unitLength, yE, 0);
            Dm.Add(new LinearDimension(start, end, 0, false, false, DimensionPosition.Bottom), true);

            //width on block location
            if(Dm.Left.IsDrawnPlanView || Dm.Left.Location == 0) {
                // The left width is added when Dm.Left is drawn in plan or its Location is 0.
                // Shifted blocks measure from the top origin to the block's plan Y; otherwise it
                // runs from the bottom origin to the block's top edge.
                if(Blocks.HasShiftedBlocks) {
                    start = Dm.OriginPlanLeftTop_in;
                    end = new Point3D(start.X, Dm.Left.PlanPlacement.Y, 0);
                }
                else {
                    start = Dm.OriginPlanLeftBottom_in;
                    end = new Point3D(start.X, Dm.Left.PlanPlacement.Y + Dm.Left.Width_in, 0);
                }

                Dm.Add(new LinearDimension(start, end, 0, true, true, DimensionPosition.Left), true);
            }

            // The right width is added only when it differs from the left by more than 0.5, using
            // the same shifted or unshifted rule.
            if(Blocks.Count > 1 && Mathematics.Difference(Dm.Right.Width_in, Dm.Left.Width_in) > 0.5) {
                if(Blocks.HasShiftedBlocks) {
                    start = Dm.OriginPlanRightTop_in;
                    end = new Point3D(start.X, Dm.Right.PlanPlacement.Y, 0);
                }
                else {
                    start = Dm.OriginPlanRightBottom_in;
                    end = new Point3D(start.X, Dm.Right.PlanPlacement.Y + Dm.Right.Width_in, 0);
                }

                Dm.Add(new LinearDimension(start, end, 0, true, true, DimensionPosition.Right), true);
            }


            //left side length
            if(Blocks.IsLShaped && Blocks.HasMirroredBlocks && unitHeight != Blocks.First.Height_in) {
                // L-shaped mirrored case, when the unit height differs from the first block's
                // height. The first block's height goes on its right if any block is before the
                // AH, and the unit height goes on the left, one unitLength back. The last block's
                // height is added when it is not the AH and is more than 1.5 shorter.
                start = new Point3D(Blocks.First.ElevPlacement);
                if(Blocks.Any(b => b.IsBeforeAH)) {
                    end = new Point3D(start.X, start.Y + Blocks.First.Height_in, 0);
                    Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Right), true);
                }

                start = new Point3D(start.X - unitLength, start.Y, 0);
                end = new Point3D(start.X, start.Y + unitHeight, 0);
                Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Left), true);

                if(!Blocks.Last.IsLastAH && (unitHeight - Blocks.Last.Height_in) > 1.5) {
                    end = new Point3D(start.X, start.Y + Blocks.Last.Height_in, 0);
                    Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Left), true);
                }
            }
            else if(Blocks.IsLShaped && unitHeight != Blocks.First.Height_in) {
                // L-shaped case without mirroring: the same set of heights with sides swapped. It
                // checks for blocks after the AH, and the unit height sits one unitLength forward
                // on the right.
                start = new Point3D(Blocks.First.ElevPlacement);
                if(Blocks.Any(b => b.IsAfterAH)) {
                    end = new Point3D(start.X, start.Y + Blocks.First.Height_in, 0);
                    Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Left), true);
                }

                start = new Point3D(start.X + unitLength, start.Y, 0);
                end = new Point3D(start.X, start.Y + unitHeight, 0);
                Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Right), true);

                if(!Blocks.Last.IsLastAH && (unitHeight - Blocks.Last.Height_in) > 1.5) {
                    end = new Point3D(start.X, start.Y + Blocks.Last.Height_in, 0);
                    Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Right), true);
                }
            }
            else {
                // Plain case: the unit height on the left from X 0.
                start = new Point3D(x, yE, 0);
                end = new Point3D(x, yE + unitHeight, 0);
                Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Left), true);
            }


            // Only for V3 when the last block is the AH and its length differs from
            // Blocks.AirHandler.Length_in by more than 2. A bottom dimension then runs from X 0 to
            // the air handler's far edge.
            if(V3 && Blocks.Last.IsLastAH && System.Math.Abs(Blocks.Last.Length_in - Blocks.AirHandler.Length_in) > 2) {
                start = new Point3D(x, yE, 0);
                end = new Point3D(Blocks.AirHandler.ElevPlacement.X, yE, 0);
                // When mirrored, the air handler extends left of its placement, so its length is
                // subtracted. A left vertical then measures down to the last block's elevation Y
                // at its left end.
                if(Blocks.HasMirroredBlocks) {
                    end.X -= Blocks.AirHandler.Length_in;
                    Dm.Add(new LinearDimension(start, end, 0, false, false, DimensionPosition.Bottom), true);

                    end = new Point3D(Blocks.Last.ElevPlacement.X - Blocks.Last.Length_in, Blocks.Last.ElevPlacement.Y, 0);
                    Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Left), true);
                }
                else {
                    end.X += Blocks.AirHandler.Length_in;
                    Dm.Add(new LinearDimension(start, end, 0, false, false, DimensionPosition.Bottom), true);

                    // When not mirrored, a right vertical at X unitLength measures from the base Y
                    // to the last block's elevation Y.
                    start = new Point3D(unitLength, yE, 0);
                    end = new Point3D(start.X, Blocks.Last.ElevPlacement.Y, 0);
                    Dm.Add(new LinearDimension(start, end, 0, true, false, DimensionPosition.Right), true);
                }
            }
        }

        /// <summary>
        /// Two view titles are drawn in H3V3SB mode. Otherwise LEFT, RIGHT, FRONT and BACK are
        /// drawn around the plan dimensions, and most of these labels extend Engine.ModelBounds.
        /// </summary>
        private void AddLeftRightSideLabels() {
            DrawDebugPlanElevationLabels(DrawingEngine.Red);

            double textSize;
            double offsetPad;
            double xMid;
            double yDim;

            if(H3V3SB) {
                textSize = 5;
                // The titles are centered on the larger of the two block bound centers. They move
                // right by half the aux length + 20 when an aux block exists.
                xMid = System.Math.Max(Dm.BoundsBlocksElev.Center.X, Dm.BoundsBlocksPlan.Center.X);
                if(Blocks.HasAuxBlock)
                    xMid += (Blocks.AuxBlock.Length_in / 2 + 20);

                // Each title sits one horizontal spacing above the higher of its view's block and
                // dimension tops. The plan title also clears the current model top.
                var yElev = System.Math.Max(Dm.BoundsBlocksElev.Max.Y, Dm.BoundsDimensionsElev.Max.Y) + Dm.OffsetSpacingH_in;

                var y = System.Math.Max(Dm.BoundsBlocksPlan.Max.Y, Dm.BoundsDimensionsPlan.Max.Y);
                y = System.Math.Max(y, Engine.ModelBounds.Max.Y);
                y += Dm.OffsetSpacingH_in;

                Engine.DrawText("ELEVATION VIEW", new Point3D(xMid, yElev, 0), textSize, TextHorizontalAlignment.Center, TextVerticalAlignment.Baseline);
                Engine.DrawText("PLAN VIEW", new Point3D(xMid, y, 0), textSize, TextHorizontalAlignment.Center, TextVerticalAlignment.Baseline);

                //update model bounds
                var textMax = new WW.Math.Point3D(Engine.ModelBounds.Max.X, y + textSize, 0);
                // The model top is raised to the plan title's Y plus its text size, so the title
                // stays in the drawing.
                Engine.ModelBounds.Update(textMax);
            }
            else {
                // Text 8 high. yDim holds the vertical spacing but is used as a horizontal gap for
                // FRONT and BACK.
                textSize = 8;
                offsetPad = Dm.OffsetSpacingH_in;
                yDim = Dm.OffsetSpacingV_in;



                //Left 
                xMid = (System.Math.Max(Dm.BoundsBlocksElev.Max.X, Dm.BoundsBlocksPlan.Max.X)) / 2;
                // xMid is half the largest right edge, which is the center only when the left edge
                // is at 0. LEFT hangs one spacing below the plan dimensions.
                double y1 = Dm.BoundsDimensionsPlan.Min.Y - offsetPad;

                Engine.DrawText("LEFT", new Point3D(xMid, y1, 0), textSize, TextHorizontalAlignment.Center, TextVerticalAlignment.Top);


                //Right
                y1 = Dm.BoundsDimensionsPlan.Max.Y + offsetPad;
                // RIGHT sits one spacing above the plan dimensions, and the model top is raised by
                // the text size.
                var textMax = new WW.Math.Point3D(Engine.ModelBounds.Max.X, y1 + textSize, 0);
                Engine.ModelBounds.Update(textMax);

                Engine.DrawText("RIGHT", new Point3D(xMid, y1, 0), textSize, TextHorizontalAlignment.Center, TextVerticalAlignment.Bottom);


                //Front 
                xMid = Dm.BoundsDimensionsPlan.Min.X - yDim;
                // FRONT and BACK are vertically centered on the first block's plan width.
                y1 = Blocks.First.PlanPlacement.Y + Blocks.First.Width_in / 2;

                // The model bounds grow one text size to the left of FRONT.
                var textMin = new WW.Math.Point3D(xMid - textSize, y1, 0);
                Engine.ModelBounds.Update(textMin);

                var frontText = Engine.DrawText("FRONT", new Point3D(xMid, y1, 0), textSize, TextHorizontalAlignment.Center, TextVerticalAlignment.Middle);
                // FRONT turns -90 degrees and BACK +90 degrees, so each reads along its side.
                frontText.Rotation = -System.Math.PI / 2;


                //Back
                xMid = Dm.BoundsDimensionsPlan.Max.X + yDim;
                // The model bounds grow one text size to the right of BACK.
                var textMax1 = new WW.Math.Point3D(xMid + textSize, y1, 0);
                Engine.ModelBounds.Update(textMax1);

                var backText = Engine.DrawText("BACK", new Point3D(xMid, y1, 0), textSize, TextHorizontalAlignment.Center, TextVerticalAlignment.Middle);
                backText.Rotation = System.Math.PI / 2;
            }

        }

        /// <summary>
        /// Queues three aux block dimensions on Dm: the elevation length below, the elevation
        /// height on the right, and the plan width on the right.
        /// </summary>
        private void AddAuxBlockDimensions() {
            if(Blocks.HasAuxBlock) {
                Point3D start = new Point3D(BlockAuxiliary.ElevPlacement);
                Point3D eStart = new Point3D(BlockAuxiliary.PlanPlacement);
                Point3D end = start;

                end = new Point3D(start.X + BlockAuxiliary.Length_in, start.Y, 0);
                // Bottom offset is the negative horizontal spacing, so the dimension sits below
                // the aux block.
                Dm.Add(new LinearDimension(start, end, -Dm.OffsetSpacingH_in, false, false, DimensionPosition.Bottom), false);

                // The height dimension starts at the right end of the length dimension, at the aux
                // block's lower-right corner.
                start = end;
                end = new Point3D(start.X, start.Y + BlockAuxiliary.Height_in, 0);
                Dm.Add(new LinearDimension(start, end, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right), false);

                // The plan width is measured on the aux block's right edge in plan view, from its
                // plan Y up by Width_in.
                start = new Point3D(eStart.X + BlockAuxiliary.Length_in, eStart.Y, 0);
                end = new Point3D(eStart.X + BlockAuxiliary.Length_in, eStart.Y + BlockAuxiliary.Width_in, 0);
                Dm.Add(new LinearDimension(start, end, Dm.OffsetSpacingV_in, true, true, DimensionPosition.Right), false);
            }
        }
        #endregion
    }
}
