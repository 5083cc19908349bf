/*
 * Lays out one unit catalog sheet with a plan view, an elevation view, optional end views and a
 * scaled column of detail blocks. The constructor picks the blocks from the unit-type flags and
 * stacks the detail blocks vertically. CreateDrawings then reads each master block's bounds and
 * shifts the plan and elevation right and up so that side blocks and overhangs don't overlap them.
 * It then inserts the details and the view blocks and restyles some layers. GetBlockBounds has to
 * run before UpdatePlacements, because the shifts are computed from the bounds it stores on each
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Drawing
{
    internal sealed class DynamicUnitCatalogViewDrawing_PlanElevationDetails : DynamicUnitCatalogViewDrawing
    {
        #region Fields

        /// <summary>
        /// Plan and Elev are always set; Front and Back stay null unless a horizontal unit adds an
        /// end view, which is why HasFront and HasBack guard every use.
        /// </summary>
        private readonly DrawingBlock Plan, Elev, Front, Back;

        #endregion

        #region Properties

        private bool HasBack => Back != null;

        private bool HasFront => Front != null;

        #endregion

        #region Constructors

        internal DynamicUnitCatalogViewDrawing_PlanElevationDetails(DrawingEngine engine, Model.DrawingPackage package, QUANOTO.Platform.DataAccess.PerformanceDAO dao, UnitCatalogViewDrawingInfo info)
            : base(engine, package, dao, info, UnitCatalogViewType.PlanElevationDetails)
        {
            // The plan view sits above the elevation: its Y placement is one unit height plus the
            // block spacing, so the two views share X and stack vertically.
            Plan = new DrawingBlock("UNIT_BASE")
            {
                Width_in = BaseWidth_in,
                Length_in = BaseLength_in,
                Height_in = UnitHeight_in,
                ElevPlacement = new Point3DC(0, 0, 0),
                PlanPlacement = new Point3DC(0, UnitHeight_in + BlockSpacing_in, 0)
            };
            // The right-side elevation sits at the origin; only its elevation bounds and
            // ElevPlacement are used later.
            Elev = new DrawingBlock("UNIT_RIGHT")
            {
                Width_in = BaseWidth_in,
                Length_in = BaseLength_in,
                Height_in = UnitHeight_in,
                ElevPlacement = new Point3DC(0, 0, 0),
                PlanPlacement = new Point3DC(0, 0, 0)
            };

            Blocks.Add(Plan);
            Blocks.Add(Elev);

            if (HasAcCondenser)
            {
                // Condenser size is stored as (length, width); AddDetailBlocks later adds its Y,
                // the width, to the plan's height when sizing the detail column.
                if (RNA || RNB || RNC)
                    Plan.CondenserSectionSize = new Point2D(CondenserSectionLength_in, CondenserSectionWidth_in);
            }

            // Horizontal RNC gets end views: Back only if the engine has a UNIT_BACK master block,
            // Front always. End blocks use BaseWidth for both width and length.
            if (IsRncHorizontal)
            {
                if (Engine.ContainsBlock("UNIT_BACK"))
                {
                    // Back is drawn in the plan row at the same Y offset as Plan, and
                    // UpdatePlacements moves it with Plan when the plan is raised.
                    Back = new DrawingBlock("UNIT_BACK")
                    {
                        Width_in = BaseWidth_in,
                        Length_in = BaseWidth_in,
                        Height_in = UnitHeight_in,
                        ElevPlacement = new Point3DC(0, 0, 0),
                        PlanPlacement = new Point3DC(0, UnitHeight_in + BlockSpacing_in, 0)
                    };
                    Blocks.Add(Back);
                }

                Front = new DrawingBlock("UNIT_FRONT")
                {
                    Width_in = BaseWidth_in,
                    Length_in = BaseWidth_in,
                    Height_in = UnitHeight_in,
                    ElevPlacement = new Point3DC(0, 0, 0),
                    PlanPlacement = new Point3DC(0, 0, 0)
                };
                Blocks.Add(Front);

                // Both main views move right by the spacing plus 10 to leave room for the end view
                // on their left; UpdatePlacements adds more if the end block's bounds reach past
                // zero.
                Plan.PlanPlacement.X += BlockSpacing_in + 10;
                Elev.ElevPlacement.X += BlockSpacing_in + 10;

                LayoutTemplate.ShrinkFactor = 0.1;
            }
            else if (IsRqHorizontal && Engine.ContainsBlock("UNIT_LEFT"))
            {
                // RQ horizontal puts the UNIT_LEFT block in the Front slot, and only when the
                // engine has that master block; otherwise no end view is added and HasFront stays
                // false.
                Front = new DrawingBlock("UNIT_LEFT")
                {
                    Width_in = BaseWidth_in,
                    Length_in = BaseLength_in,
                    Height_in = UnitHeight_in,
                    ElevPlacement = new Point3DC(0, 0, 0),
                    PlanPlacement = new Point3DC(0, 0, 0)
                };
                Blocks.Add(Front);

                Plan.PlanPlacement.X += BlockSpacing_in + 10;
                Elev.ElevPlacement.X += BlockSpacing_in + 10;

                LayoutTemplate.ShrinkFactor = 0.1;
            }

            CheckBlocks();

            if (IsRnd)
            {
                // RND details are stacked at Y 0, 125, 250 and 375: each is 100 high with a 25
                // gap. AddDetailBlocks uses the last one's Y to scale the whole column.
                DetailBlocks.Add(new DrawingBlock("DETAIL_RND_BASE_RAIL")
                {
                    Width_in = 80,
                    Length_in = 80,
                    Height_in = 100,
                    ElevPlacement = new Point3DC(0, 0, 0),
                    IsDetail = true
                });
                DetailBlocks.Add(new DrawingBlock("DETAIL_RND_B_DUCT_FLANGE")
                {
                    Width_in = 80,
                    Length_in = 80,
                    Height_in = 100,
                    ElevPlacement = new Point3DC(0, 125, 0),
                    IsDetail = true
                });
                DetailBlocks.Add(new DrawingBlock("DETAIL_RND_A_UTILITY")
                {
                    Width_in = 80,
                    Length_in = 80,
                    Height_in = 100,
                    ElevPlacement = new Point3DC(0, 250, 0),
                    IsDetail = true
                });

                if (HasOaPreheat)
                {
                    DetailBlocks.Add(new DrawingBlock("DETAIL_RND_PREHEAT_UTILITY_ENTRY")
                    {
                        Width_in = 80,
                        Length_in = 80,
                        Height_in = 100,
                        ElevPlacement = new Point3DC(0, 375, 0),
                        IsDetail = true
                    });
                }
            }
            else
            {
                // Y tracks the next free slot in the detail column; every path below ends with a
                // utility detail at Y, so this branch always adds at least one block.
                double Y = 0;

                if (IsRncHorizontal)
                {
                    // The HXC detail is 150 high, so the next slot is 175 rather than 125.
                    DetailBlocks.Add(new DrawingBlock("DETAIL_RNCHZ_HXC_LEFT")
                    {
                        Width_in = 80,
                        Length_in = 80,
                        Height_in = 150,
                        ElevPlacement = new Point3DC(0, Y, 0),
                        IsDetail = true
                    });
                    Y += 175;
                }
                else if (!IsRqHorizontal)
                {

                    // Non-horizontal units get C and B flange details at Y 0 and 125, which puts
                    // the utility detail at 250; RQ horizontal gets neither, so its utility detail
                    // sits at Y 0.
                    DetailBlocks.Add(new DrawingBlock("DETAIL_RNC_C_DUCT_FLANGE")
                    {
                        Width_in = 80,
                        Length_in = 80,
                        Height_in = 100,
                        ElevPlacement = new Point3DC(0, 0, 0),
                        IsDetail = true
                    });
                    Y += 125;
                    DetailBlocks.Add(new DrawingBlock("DETAIL_RNC_B_DUCT_FLANGE")
                    {
                        Width_in = 80,
                        Length_in = 80,
                        Height_in = 100,
                        ElevPlacement = new Point3DC(0, Y, 0),
                        IsDetail = true
                    });
                    Y += 125;
                }

                string name;
                // IsRq is tested first, so an RQ unit gets the RQ utility detail whatever its
                // horizontal flag.
                if (IsRq)
                    name = "DETAIL_RQ_A_UTILITY";
                else if (IsRncHorizontal)
                    name = "DETAIL_RNCHZ_A_UTILITY";
                else
                    name = "DETAIL_RNC_A_UTILITY";

                DetailBlocks.Add(new DrawingBlock(name)
                {
                    Width_in = 80,
                    Length_in = 80,
                    Height_in = 100,
                    ElevPlacement = new Point3DC(0, Y, 0),
                    IsDetail = true
                });
            }
        }

        #endregion

        internal override List<Model.DrawingFile> CreateDrawings()
        {
            List<Model.DrawingFile> Files = new List<Model.DrawingFile>(1);

            // Bounds must be read before UpdatePlacements shifts the blocks, and placements must
            // be final before AddBlocks inserts them.
            GetBlockBounds();
            Initialize();
            UpdatePlacements();
            AddBlocks();
            UpdateLayers();
            Finalize(Files);

            return Files;
        }

        private void GetBlockBounds()
        {
            // The Y ranges start at the nominal unit size (0 to UnitHeight in elevation, 0 to
            // BaseWidth in plan), so the combined bounds cover the unit even when a master block's
            // own bounds are smaller.
            double MinYElev = 0;
            double MaxYElev = UnitHeight_in;
            double MinYPlan = 0;
            double MaxYPlan = BaseWidth_in;

            // elevation
            {
                Bounds3D Bounds = Engine.GetMasterBlockBounds(Elev.Name);
                Elev.ElevBounds = new Bounds2D(Bounds);
                MinYElev = Math.Min(MinYElev, Bounds.Min.Y);
                MaxYElev = Math.Max(MaxYElev, Bounds.Max.Y);
            }

            // plan
            {
                Bounds3D Bounds = Engine.GetMasterBlockBounds(Plan.Name);
                Plan.PlanBounds = new Bounds2D(Bounds);
                MinYPlan = Math.Min(MinYPlan, Bounds.Min.Y);
                // Plan max Y adds the placement Y because the plan is drawn above the elevation;
                // min Y is taken from the block alone.
                MaxYPlan = Math.Max(MaxYPlan, Bounds.Max.Y + Plan.PlanPlacement.Y);
            }

            // Front is only inserted in elevation and Back only in plan, so each needs bounds for
            // that one view only.
            if (HasFront)
                Front.ElevBounds = new Bounds2D(Engine.GetMasterBlockBounds(Front.Name));
            if (HasBack)
                Back.PlanBounds = new Bounds2D(Engine.GetMasterBlockBounds(Back.Name));
            // X limits are rounded to 3 decimals; PlanMaxX includes the plan's X placement as the
            // constructor left it, since UpdatePlacements runs after this.
            double ElevMinX = Math.Round(Elev.ElevBounds.Min.X, 3);
            double PlanMinX = Math.Round(Plan.PlanBounds.Min.X, 3);
            double ElevMaxX = Math.Round(Elev.ElevBounds.Max.X, 3);
            double PlanMaxX = Math.Round(Plan.PlanBounds.Max.X + Plan.PlanPlacement.X, 3);

            BoundsBlocksElev = new Bounds2D(new Point2D(ElevMinX, MinYElev), new Point2D(ElevMaxX, MaxYElev));
            BoundsBlocksPlan = new Bounds2D(new Point2D(PlanMinX, MinYPlan), new Point2D(PlanMaxX, MaxYPlan));
        }

        protected override void AddBlocks()
        {
            // must do drawings first in order for title block entities to be got
            Engine.SetActiveLayer(Engine.ModelLayerZero);
            // The detail column is inserted before the view blocks, and both are inserted on model
            // layer zero.
            AddDetailBlocks();
            AddDrawingBlocks();
        }

        private void AddDetailBlocks()
        {
            // All details are wrapped in a single DETAILS block so that one insert can scale and
            // position them together.
            WW.Cad.Model.Tables.DxfBlock DetailBlocks = new WW.Cad.Model.Tables.DxfBlock("DETAILS");
            foreach (DrawingBlock details in this.DetailBlocks)
            {
                WW.Cad.Model.Tables.DxfBlock DetailBlock = Engine.AddBlockFromDetails(details.Name);
                DetailBlocks.Entities.Add(new WW.Cad.Model.Entities.DxfInsert(DetailBlock, DrawingEngine.ToWWPoint3D(details.ElevPlacement)));
            }

            double xScale, xPos;
            if (this.IsRqHorizontal)
            {
                // RQ horizontal uses a fixed half scale, so the 80-wide column spans x -80 to -40.
                xScale = 0.5f;
                xPos = 80.0f * -1;
            }
            else
            {
                // maxWidth is the plan view's top in Y: its placement plus the base width plus any
                // condenser width. Scaling by maxWidth / maxHeight makes the detail column that
                // tall.
                double maxWidth = Plan.PlanPlacement.Y + BaseWidth_in; ; // elevation & detail blocks will be less, so use plan width
                if (Plan.CondenserSectionSize.HasValue)
                    maxWidth += Plan.CondenserSectionSize.Value.Y;
                // The last detail is always a 100-high utility block, so its Y plus 100 is the
                // column height; the constructor adds at least one detail on every path, so Last()
                // has an element.
                double maxHeight = this.DetailBlocks.Last().ElevPlacement.Y + 100;
                xScale = maxWidth / maxHeight;
                // Example: plan Y placement 110, base width 60, no condenser, RND without preheat
                // (last Y 250). Then maxWidth is 170, maxHeight is 350 and the scale is about
                // 0.486. The column's left edge lands near -38.9, so its right edge lands at 0.
                xPos = (80.0f * xScale) * -1;

                // The gap left of x = 0 is half the block spacing when an end view already sits
                // there, and one and a half spacings otherwise.
                double space = BlockSpacing_in * ((HasFront || HasBack) ? 0.5f : 1.5f);
                xPos -= space;
            }

            Engine.Model.Blocks.Add(DetailBlocks);
            Engine.Model.Entities.Add(new WW.Cad.Model.Entities.DxfInsert(DetailBlocks, new WW.Math.Point3D(xPos, 0, 0)) { ScaleFactor = new WW.Math.Vector3D(xScale, xScale, xScale) });
        }

        private void UpdatePlacements()
        {
            double minX = 0;
            double maxX = 0;

            //////////////////////////////////////////////////////////////////

            // make room for blocks off the left of the Plan block (front block in elevation view, back block in plan view)
            minX = 0;
            // End blocks shift by how far their bounds reach below x = 0 (zero if they don't), so
            // they start at 0. Plan and elevation shift by the same amount to stay to their right.
            // Example: Front min X -12 and Back min X -4 give a shift of 12.
            if (HasFront && HasBack)
            {
                minX = Math.Min(Front.ElevBounds.Min.X, Back.PlanBounds.Min.X);
                minX = (minX > 0) ? 0 : Math.Abs(minX);

                Back.PlanPlacement.X += minX;
                Front.ElevPlacement.X += minX;
            }
            else if (HasFront)
            {
                minX = Front.ElevBounds.Min.X;
                minX = (minX > 0) ? 0 : Math.Abs(minX);

                Front.ElevPlacement.X += minX;
            }
            else if (HasBack)
            {
                minX = Back.PlanBounds.Min.X;
                minX = (minX > 0) ? 0 : Math.Abs(minX);

                Back.PlanPlacement.X += minX;
            }

            Plan.PlanPlacement.X += minX;
            Elev.ElevPlacement.X += minX;

            //////////////////////////////////////////////////////////////////

            minX = 0;
            // make room for blocks off the right of the Plan block (front block in elevation view, back block in plan view)
            if (HasFront && HasBack)
            {
                // How far the end blocks reach past BaseWidth is added to plan and elevation, so
                // an end view wider than the unit base doesn't run into them; a negative overhang
                // counts as zero.
                maxX = Math.Max(Front.ElevBounds.Max.X - BaseWidth_in, Back.PlanBounds.Max.X - BaseWidth_in);
                maxX = (maxX < 0) ? 0 : maxX;
            }
            else if (HasFront)
            {
                maxX = Front.ElevBounds.Max.X - BaseWidth_in;
                maxX = (maxX < 0) ? 0 : maxX;
            }
            else if (HasBack)
            {
                maxX = Back.PlanBounds.Max.X - BaseWidth_in;
                maxX = (maxX < 0) ? 0 : maxX;
            }

            Plan.PlanPlacement.X += maxX;
            Elev.ElevPlacement.X += maxX;

            //////////////////////////////////////////////////////////////////

            double planMin = Math.Abs(Math.Min(0, Plan.PlanBounds.Min.X));
            // The plan and the elevation then move right together by whichever of their own bounds
            // reaches further below zero, which brings that view's left edge back to its origin
            // and keeps both views aligned.
            double elevMin = Math.Abs(Math.Min(0, Elev.ElevBounds.Min.X));
            minX = Math.Max(planMin, elevMin);

            Plan.PlanPlacement.X += minX;
            Elev.ElevPlacement.X += minX;

            //////////////////////////////////////////////////////////////////

            // make room for blocks off the bottom of the plan view
            if (Plan.PlanBounds.Min.Y < 0)
            {
                // totalSpace is the spacing minus the plan's depth below its origin, plus the
                // elevation's reach above UnitHeight. If this is under half the spacing, the plan
                // and Back rise by the difference. Example: spacing 20, plan min Y -18 and
                // elevation 5 over UnitHeight give 20 - 18 + 5 = 7, which is below 10, so both
                // rise by 3.
                double space = BlockSpacing_in / 2;
                double planMinY = Math.Abs(Plan.PlanBounds.Min.Y);
                double elevMaxY = Elev.ElevBounds.Max.Y - UnitHeight_in;
                double totalSpace = BlockSpacing_in - planMinY + elevMaxY;

                if (totalSpace < space)
                {
                    double deltaX = space - totalSpace;

                    Plan.PlanPlacement.Y += deltaX;
                    if (HasBack)
                        Back.PlanPlacement.Y += deltaX;
                }
            }
        }

        protected override void AddDrawingBlocks()
        {
            // Each block is inserted at the placement for the view it belongs to: Front in
            // elevation and Back in plan.
            if (HasFront)
                Engine.AddBlockFromMaster(Front.ElevPlacement, Front.Name);
            if (HasBack)
                Engine.AddBlockFromMaster(Back.PlanPlacement, Back.Name);

            Engine.AddBlockFromMaster(Plan.PlanPlacement, Plan.Name);
            Engine.AddBlockFromMaster(Elev.ElevPlacement, Elev.Name);
        }

        private void UpdateLayers()
        {
            // These three layers are indexed without a Contains check, unlike the two dash-line
            // layers below, which are only restyled when present.
            Engine.Model.Layers["Blue_Arrow_Line"].Color = ColorBlue;
            Engine.Model.Layers["Red_Internal_Imported"].Color = ColorRed;

            Engine.Model.Layers["DetailOutline"].LineType = Engine.Model.LineTypes["OPENING_RND"];

            if (Engine.Model.Layers.Contains("Red_Dash_Line"))
            {
                Engine.Model.Layers["Red_Dash_Line"].Color = ColorRed;
                Engine.Model.Layers["Red_Dash_Line"].LineType = Engine.Model.LineTypes["OPENING_RND"];
            }

            if (Engine.Model.Layers.Contains("Green_Dash_Line"))
            {
                Engine.Model.Layers["Green_Dash_Line"].Color = ColorGreen;
                Engine.Model.Layers["Green_Dash_Line"].LineType = Engine.Model.LineTypes["OPENING_RND"];
            }
        }
    }
}
