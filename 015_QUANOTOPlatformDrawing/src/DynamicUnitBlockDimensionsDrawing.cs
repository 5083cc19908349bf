/*
 * Produces a single dimensioned elevation drawing of the unit's blocks. The bounds of each master
 * block are measured first, then the engine, layout and title block are set up and every elevation
 * block is inserted. Chained linear dimensions follow, and finally model bounds are taken from the
 * dimension manager, the viewport is fitted and a drawing file is emitted with its PDF. The
 * DimensionManager is the shared state: GetBlockBounds fills its block bounds and offsets, the
 * dimension methods add LinearDimensions to it, and UpdateModelBounds reads its dimension bounds
 * back. Whether blocks are stacked and mirrored chooses the dimension layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Drawing.Model;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace QUANOTO.Platform.Drawing
{
    internal sealed class DynamicUnitBlockDimensionsDrawing : DynamicDrawing
    {
        /// <summary>
        /// Created in the constructor body, after the base constructor has already set Fs, Engine
        /// and Blocks.
        /// </summary>
        private readonly DimensionManager Dm;

        /// <summary>
        /// Fixes the drawing type to unit block dimensions and the method to DIM.
        /// </summary>
        internal DynamicUnitBlockDimensionsDrawing(DrawingEngine engine, DrawingPackage package, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
            : base(engine, package, dao, Domain.Enum.DrawingTypes.UnitBlockDimensionsDrawing, DrawingMethod.DIM)
        {
            Dm = new DimensionManager(Fs, this.Engine, this.Blocks);
        }

        internal override List<DrawingFile> CreateDrawings()
        {
            var output = new List<DrawingFile>(1);

            // Block bounds are measured before Initialize runs and before any block is inserted.
            this.GetBlockBounds();
            this.Initialize();
            this.Engine.AddLayer("ecat_annotations", true);
            this.Engine.AddLayer("ecat_connections", true);
            this.AddBlocks();
            this.AddAnnotations();
            this.Finalize(output);

            return output;
        }

        /// <summary>
        /// Forces a landscape engine and the standard layout, and hands the engine the expected
        /// bounds, this drawing's layers and its rounding before filling the title block.
        /// </summary>
        protected override void Initialize()
        {
            this.Engine.IsLandscape = true;
            this.Engine.CloneBlockDimensions = true;
            this.Engine.Initialize(this.GetDrawingExpectedModelBounds());
            this.Engine.LayersToImport.UnionWith(this.LayersToImport);
            this.Engine.DimensionRounding = this.GetDimensionRounding();
            this.Engine.AddPaperSpaceLayout("LayoutStandard", this.GetTemplateName());
            this.AddTitleBlockInfo();
        }

        /// <summary>
        /// Model bounds are recomputed from the dimensions before the viewport is fitted with a 0.3
        /// shrink factor, which overrides the 0.1 set when the viewport is expanded.
        /// </summary>
        protected override void Finalize(List<DrawingFile> output)
        {
            this.UpdateModelBounds();
            this.SetViewPortBounds(0.3);
            this.Engine.CreatePdfDrawing(this.Type, null);
            output.Add(this.Engine.Finalize(this.Type));
        }

        private void UpdateModelBounds()
        {
            // Adds a 15 margin on the left unless blocks are mirrored, and 15 above; the right and
            // bottom stay at the dimension bounds.
            double minX = Dm.BoundsDimensionsElev.Min.X + (this.Blocks.HasMirroredBlocks ? 0 : -15);
            double maxX = Dm.BoundsDimensionsElev.Max.X;
            double minY = Dm.BoundsDimensionsElev.Min.Y;
            double maxY = Dm.BoundsDimensionsElev.Max.Y + 15;
            this.Engine.ModelBounds = new WW.Math.Bounds3D(new WW.Math.Point3D(minX, minY, 0), new WW.Math.Point3D(maxX, maxY, 0));
        }

        /// <summary>
        /// Stores each block's elevation and plan bounds on the block itself, then derives overall
        /// bounds and how far blocks reach past the unit box on each side.
        /// </summary>
        private void GetBlockBounds()
        {
            Bounds3D blockBounds;
            double lowestElevY = 0;
            double lowestPlanY = 0;
            // Highest values start at the unit height and base width and lowest values at 0, so
            // the bounds always cover at least the unit box.
            double highestElevY = this.UnitHeight_in;
            double highestPlanY = this.BaseWidth_in;

            foreach (var item in this.Blocks)
            {
                blockBounds = this.Engine.GetMasterBlockBounds(item.ElevName);
                item.ElevBounds = new Bounds2D(blockBounds);
                lowestElevY = Math.Min(lowestElevY, blockBounds.Min.Y);
                // Only the elevation top adds the block's placement Y; the plan top uses the raw
                // block bounds.
                highestElevY = Math.Max(highestElevY, blockBounds.Max.Y + item.ElevPlacement.Y);

                blockBounds = this.Engine.GetMasterBlockBounds(item.PlanName);
                item.PlanBounds = new Bounds2D(blockBounds);
                lowestPlanY = Math.Min(lowestPlanY, blockBounds.Min.Y);
                highestPlanY = Math.Max(highestPlanY, blockBounds.Max.Y);
            }

            double lowestElevationX;
            double highestElevationX;
            double lowestPlanX;
            double highestPlanX;

            // H3, V3 and SB span exactly the unit length. Others use the first block's left edge
            // and the last block's right edge plus its placement, which needs both First and Last
            // to exist.
            if (H3V3SB)
            {
                lowestElevationX = lowestPlanX = 0;
                highestElevationX = highestPlanX = Blocks.UnitLength_in;
            }
            else
            {
                lowestElevationX = Math.Round(Blocks.First.ElevBounds.Min.X, 3);
                lowestPlanX = Math.Round(Blocks.First.PlanBounds.Min.X, 3);
                highestElevationX = Math.Round(Blocks.Last.ElevBounds.Max.X + Blocks.Last.ElevPlacement.X, 3);
                highestPlanX = Math.Round(Blocks.Last.PlanBounds.Max.X + Blocks.Last.PlanPlacement.X, 3);
            }

            // Rounded to three decimals before the offsets are taken from them.
            lowestElevY = Math.Round(lowestElevY, 3);
            lowestPlanY = Math.Round(lowestPlanY, 3);
            highestElevY = Math.Round(highestElevY, 3);
            highestPlanY = Math.Round(highestPlanY, 3);

            this.Dm.BoundsBlocksElev = new Bounds2D(new Point2D(lowestElevationX, lowestElevY), new Point2D(highestElevationX, highestElevY));
            this.Dm.BoundsBlocksPlan = new Bounds2D(new Point2D(lowestPlanX, lowestPlanY), new Point2D(highestPlanX, highestPlanY));

            // Offsets measure overhang beyond the unit box. Example: an elevation X range of -4.5
            // to 130 on a 120 unit gives a left offset of 4.5 and a right offset of 10.
            Dm.OffsetElevLeft_in = Math.Abs(lowestElevationX);
            Dm.OffsetElevRight_in = Math.Abs(highestElevationX) - Blocks.UnitLength_in;

            Dm.OffsetElevTop_in = Math.Abs(highestElevY) - Blocks.UnitHeight_in;
            Dm.OffsetElevBottom_in = Math.Abs(lowestElevY);


            Dm.OffsetPlanLeft_in = Math.Abs(lowestPlanX);
            Dm.OffsetPlanRight_in = Math.Abs(highestPlanX) - Blocks.UnitLength_in;
            // The plan top compares against unit width, where the elevation top used unit height.
            Dm.OffsetPlanTop_in = Math.Abs(highestPlanY) - Blocks.UnitWidth_in;
            Dm.OffsetPlanBottom_in = Math.Abs(lowestPlanY);
        }

        private void AddBlocks()
        {
            // Blocks go on layer zero; afterwards each model layer is enabled only if its name is
            // in LayersToImport.
            this.Engine.SetActiveLayer(this.Engine.ModelLayerZero);
            this.AddDrawingBlocks();
            foreach (var layer in this.Engine.Model.Layers)
            {
                layer.Enabled = this.LayersToImport.Contains(layer.Name);
            }
        }

        private void AddAnnotations()
        {
            // Dimensions are first collected into the manager on the annotation layer and only
            // drawn by the final DrawDimensions call.
            this.Engine.SetActiveLayer("ecat_annotations");
            this.AddBlockDimensions();
            this.AddDebugText();
            Dm.DrawDimensions(false);
        }

        /// <summary>
        /// Only elevation blocks are inserted; mirrored ones get an X scale of -1, flipping them
        /// left to right about their insertion point.
        /// </summary>
        private void AddDrawingBlocks()
        {
            Point3D one = Point3D.One;
            var changeX = new Point3D(-1, 1, 1);

            foreach (var item in this.Blocks)
            {
                this.Engine.AddBlockFromMaster(item.ElevPlacement, item.ElevName, item.IsMirrored ? changeX : one);
                DrawDebugPlacementMarker(item.ElevPlacement);
            }
        }

        private void AddBlockDimensions()
        {
            // Stacked block sets get the vertical layout; all others get a single horizontal
            // chain.
            if (Blocks.HasStackedBlocks)
            {
                this.AddDimensions_Vertical();
            }
            else
            {
                this.AddDimensions_Horizontal();
            }

        }

        private void AddDebugText()
        {
        }

        /// <summary>
        /// Chains bottom dimensions from X 0, each block adding its absolute length, and mirrored
        /// sets walk from last to first. Example: lengths 60 then 40 give 0–60 and 60–100, or 0–40
        /// and 40–100 when mirrored.
        /// </summary>
        private void AddDimensions_Horizontal()
        {
            Point3D lastP2, p1, p2;
            lastP2 = new Point3D();

            if (Blocks.HasMirroredBlocks)
            {
                for (var count = Blocks.Count - 1; count >= 0; count--)
                {
                    var blockElevOutside = Blocks[count];
                    p1 = new Point3D(lastP2);
                    p2 = new Point3D(p1);
                    p2.X += System.Math.Abs(blockElevOutside.UnitLength_in);
                    Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Bottom), true);
                    lastP2 = p2;
                }
            }
            else
            {
                foreach (var drawingBlock in Blocks)
                {
                    p1 = new Point3D(lastP2);
                    p2 = new Point3D(p1);
                    p2.X += System.Math.Abs(drawingBlock.UnitLength_in);
                    Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Bottom), true);
                    lastP2 = p2;
                }
            }

            // SB units whose last and first block heights differ by more than 0.5 get two side
            // heights; everything else gets one overall height.
            if (this.SB && Mathematics.Difference(Blocks.Last.Height_in, Blocks.First.Height_in) > 0.5)
            {
                this.AddSideDimensions_SB();
            }
            else
            {
                this.AddSideDimensions_H3();
            }
        }

        /// <summary>
        /// Adds one overall height dimension, on the left at X 0 when mirrored, otherwise on the
        /// right at the unit length.
        /// </summary>
        private void AddSideDimensions_H3()
        {
            double posX;
            DimensionPosition pos;
            if (Blocks.HasMirroredBlocks)
            {
                posX = (0);
                pos = DimensionPosition.Left;
            }
            else
            {
                posX = (Blocks.UnitLength_in);
                pos = DimensionPosition.Right;
            }

            var p1 = new Point3D(posX, 0, 0);
            var p2 = new Point3D(p1.X, Blocks.UnitHeight_in, 0);
            Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, pos), true);
        }

        /// <summary>
        /// Puts the overall unit height on one side and the first block's height on the other;
        /// mirroring swaps the sides.
        /// </summary>
        private void AddSideDimensions_SB()
        {
            Point3D p1, p2;
            if (Blocks.HasMirroredBlocks)
            {
                p1 = new Point3D();
                p2 = new Point3D(0, Blocks.UnitHeight_in, 0);

                Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Left), true);

                p1 = new Point3D(Blocks.UnitLength_in, 0, 0);
                p2 = new Point3D(Blocks.UnitLength_in, Blocks.First.Height_in, 0);

                Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right), true);
            }
            else
            {
                p1 = new Point3D(Blocks.UnitLength_in, 0, 0);
                p2 = new Point3D(Blocks.UnitLength_in, Blocks.UnitHeight_in, 0);

                Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right), true);

                p1 = new Point3D();
                p2 = new Point3D(0, Blocks.First.Height_in, 0);

                Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Left), true);
            }
        }

        /// <summary>
        /// In the mirrored branch the bottom chain starts at 0 when the last block is an SB,
        /// otherwise at the air handler's elevation X minus its length.
        /// </summary>
        private void AddDimensions_Vertical()
        {
            if (Blocks.HasMirroredBlocks)
            {
                var p1Elev = (double)0;
                if (Blocks.Last.IsSB)
                {
                    p1Elev = 0;
                }
                else
                {
                    p1Elev = Blocks.AirHandler.ElevPlacement.X - Blocks.AirHandler.Length_in;
                }

                // the point at which we will start locating our dim string
                var p1 = new Point3D(p1Elev, 0, 0);

                Point3D p2;

                // backward order
                for (var i = Blocks.Count - 1; i >= 0; i--)
                {
                    // Only blocks with Location at or below 0 and SBs join the bottom chain; an
                    // air handler that is the first block ends at the unit length instead of after
                    // its own length.
                    var drawingblock = Blocks[i];
                    //Location => -1 is left, 0 is ElevPlacement.(0,0), 1 is right
                    // left block and AC
                    if (drawingblock.Location <= 0 || drawingblock.IsSB)
                    {
                        p2 = new Point3D(p1);
                        p2.X += System.Math.Abs(drawingblock.UnitLength_in);

                        if (drawingblock.IsAH && drawingblock.IsFirst)
                            p2.X = Blocks.UnitLength_in;

                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Bottom), true);
                        p1 = p2;
                    }
                }

                // The vertical chain restarts at the origin and stacks the non-SB blocks with
                // Location at or above 0 up the left side. Each height loses the block's outlet
                // flange unless it is the last air handler. Example: heights 50 then 40, with a 2
                // flange on the first, give 0–48 and 48–88.
                p1 = new Point3D(0, 0, 0);

                foreach (var drawingBlock in Blocks)
                {
                    // right block
                    if (drawingBlock.Location >= 0 && !drawingBlock.IsSB)
                    {
                        p2 = new Point3D(0, p1.Y + drawingBlock.Height_in, 0);
                        p2.Y -= drawingBlock.IsLastAH ? 0 : drawingBlock.OutletFlangeLength_in;

                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Left), true);
                        p1 = p2;
                    }
                }

                // Right-side heights start at the unit length: an off-centre first block gets its
                // height dimensioned, plus the tallest negative-Location block when the two differ
                // by more than 0.125.
                var lastP2 = new Point3D(Blocks.UnitLength_in, 0, 0);

                if (Blocks.First.Location != 0)
                {
                    var firstP2 = new Point3D(lastP2.X, Blocks.First.Height_in, 0);
                    Dm.Add(new LinearDimension(lastP2, firstP2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right), true);

                    // Max throws InvalidOperationException if no block has a negative Location.
                    var rightMaxHeight = Blocks.Where(b => b.Location < 0).Max(b => b.Height_in);
                    if (Mathematics.Difference(rightMaxHeight, Blocks.First.Height_in) > 0.125)
                    {
                        p2 = new Point3D(lastP2.X, rightMaxHeight, 0);
                        Dm.Add(new LinearDimension(lastP2, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right), true);
                    }
                }

                // A top length dimension is added only when the air handler and the last air
                // handler (or the last block, when no SB ends the set) differ by more than 2; with
                // an SB it runs leftward from the last air handler's placement.
                if (Blocks.Last.IsSB) // SB on the left
                {
                    if (Mathematics.Difference(Blocks.AirHandler.Length_in, Blocks.LastAH.Length_in) > 2d)
                    {
                        p2 = new Point3D(Blocks.LastAH.ElevPlacement.X, Blocks.UnitHeight_in, 0);
                        p1 = new Point3D(p2.X - Blocks.LastAH.Length_in, p2.Y, 0);
                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Top), true);
                    }
                }
                else
                {
                    if (Mathematics.Difference(Blocks.AirHandler.Length_in, Blocks.Last.Length_in) > 2d)
                    {
                        p1 = new Point3D(0, Blocks.UnitHeight_in, 0);
                        p2 = new Point3D(Blocks.Last.Length_in, p1.Y, 0);
                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Top), true);
                    }
                }
            }
            else
            {
                // In the non-mirrored branch a single forward pass builds both chains: the bottom
                // chain from the origin and a right-side vertical chain from the unit length at Y
                // 0.
                Point3D p1, p2;
                p1 = new Point3D();
                var pu = new Point3D(Blocks.UnitLength_in, 0, 0);
                foreach (var drawingBlock in Blocks)
                {
                    if (drawingBlock.Location <= 0 || drawingBlock.IsSB)
                    {
                        p2 = new Point3D(p1);
                        p2.X += System.Math.Abs(drawingBlock.UnitLength_in);
                        // Here the air handler that is last, not first, snaps to the unit length.
                        if (drawingBlock.IsAH && drawingBlock.IsLast)
                            p2.X = Blocks.UnitLength_in;

                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Bottom), true);
                        p1 = p2;
                    }

                    if (drawingBlock.Location >= 0 && !drawingBlock.IsSB)
                    {
                        var p2u = new Point3D(pu.X, pu.Y + drawingBlock.Height_in, 0);
                        p2u.Y -= drawingBlock.IsLastAH ? 0 : drawingBlock.OutletFlangeLength_in;
                        Dm.Add(new LinearDimension(pu, p2u, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right), true);
                        pu = p2u;
                    }
                }


                // A left-side height is added only when the first block is not an air handler,
                // plus the tallest negative-Location block's height when it differs by more than
                // 0.125; Max throws if no block has a negative Location.
                if (!Blocks.First.IsAH)
                {
                    p1 = new Point3D();
                    p2 = new Point3D((0), Blocks.First.Height_in, 0);
                    Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Left), true);
                    var max = Blocks.Where(b => b.Location < 0).Max(r => r.Height_in);
                    if (Mathematics.Difference(max, Blocks.First.Height_in) > 0.125)
                    {
                        p2 = new Point3D((0), max, 0);
                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Left), true);
                    }
                }

                // Top length dimensions here run rightward from the block's elevation placement,
                // using the same threshold of 2 as the mirrored branch.
                if (Blocks.Last.IsSB)
                {
                    if (Mathematics.Difference(Blocks.AirHandler.Length_in, Blocks.LastAH.Length_in) > 2d)
                    {
                        p1 = new Point3D(Blocks.LastAH.ElevPlacement.X, Blocks.UnitHeight_in, 0);
                        p2 = new Point3D(p1.X + Blocks.LastAH.Length_in, p1.Y, 0);
                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Top), true);
                    }
                }
                else
                {
                    if (Mathematics.Difference(Blocks.AirHandler.Length_in, Blocks.Last.Length_in) > 2d)
                    {
                        p1 = new Point3D(Blocks.Last.ElevPlacement.X, Blocks.UnitHeight_in, 0);
                        p2 = new Point3D(p1.X + Blocks.Last.Length_in, p1.Y, 0);
                        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingH_in, false, false, DimensionPosition.Top), true);
                    }
                }
            }
        }
    }
}
