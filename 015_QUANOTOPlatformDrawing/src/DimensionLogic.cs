using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Drawing;

/// <summary>
/// Collects linear dimension locations from drawing blocks, turns them into dimensions grouped into
/// chains for elevation and plan views, and draws them while measuring the space they take. The
/// constructor sets the origins and spacing from the block extents. DrawDimensions then runs the
/// managed steps through Manage before drawing unmanaged and chained dimensions. Side offset
/// setters read the current spacing, so spacing must be set before them. Clear empties every
/// collection so the manager can be filled again.
/// </summary>
internal class DimensionManager
{
    #region PrivateFields

    private readonly QUANOTO.FeatureStrings.FeatureString Fs;
    private readonly DrawingEngine Engine;
    private readonly DrawingBlocks Blocks;
    /// <summary>
    /// Holds dimensions added with managed set to false; they skip chaining and are drawn with
    /// their own offset.
    /// </summary>
    private readonly LinearDimensions Unmanaged = new(8);
    /// <summary>
    /// These location lists are filled from blocks in Manage. Their constructor flags differ per
    /// list, and the horizontal pass reads IsPlan from them to pick plan or elevation origins.
    /// </summary>
    private readonly LinearDimensionLocations LocationsEH = new(8, false, false);
    private readonly LinearDimensionLocations LocationsEV = new(8, false, true);
    private readonly LinearDimensionLocations LocationsPH = new(8, true, false);
    private readonly LinearDimensionLocations LocationsPV = new(8, true, true);
    /// <summary>
    /// Starts at 50 directly, so this default does not get the rounding and half spacing that the
    /// setter applies.
    /// </summary>
    private double mOffsetShippingSplit_in = 50;
    /// <summary>
    /// Add drops any dimension whose absolute measurement is below this, so a 0.5 inch piece never
    /// reaches a chain.
    /// </summary>
    private const double MinMeasurement_in = 1;

    #endregion PrivateFields



    #region Internals

    internal readonly DrawingBlock Left;
    internal readonly DrawingBlock Right;
    /// <summary>
    /// Set in the constructor by a substring test of Fs.Gen against the semicolon-joined text. Any
    /// value that occurs inside it, such as V3 or SB, selects the filtered location pass.
    /// </summary>
    private readonly bool H3V3SB;

    /// <summary>
    /// Add routes elevation horizontal dimensions to ChainsEH and elevation vertical ones to
    /// ChainsEV, and plan ones to ChainsPH and ChainsPV. The properties below keep origins and
    /// offsets in step across each pair.
    /// </summary>
    internal readonly LinearDimensionChains ChainsEH = [],
                                            ChainsEV = [],
                                            ChainsPH = [],
                                            ChainsPV = [];

    /// <summary>
    /// In this class the block bounds are read by DrawDimensions as starting extents, and the
    /// dimension bounds are written only there, after drawing.
    /// </summary>
    internal Bounds2D BoundsBlocksElev, BoundsBlocksPlan;
    internal Bounds2D BoundsDimensionsElev, BoundsDimensionsPlan;
    /// <summary>
    /// When true, DrawDimensions places each non-middle chained dimension at an explicit point
    /// built from its chain's origin, instead of passing only the offset.
    /// </summary>
    internal bool CalculateDimensionLocations;

    #region OffsetSpacing

    /// <summary>
    /// Rounds up and stores the value in both horizontal chain collections; for example 5.2 becomes
    /// 6, and the getter returns that 6 from ChainsEH.
    /// </summary>
    internal double OffsetSpacingH_in
    {
        get => ChainsEH.OffsetSpacing_in;
        set => ChainsEH.OffsetSpacing_in = ChainsPH.OffsetSpacing_in = Math.Ceiling(value);
    }

    /// <summary>
    /// Same rounding, written to both vertical chain collections; the constructor sets it to the
    /// horizontal spacing plus 4.
    /// </summary>
    internal double OffsetSpacingV_in
    {
        get => ChainsEV.OffsetSpacing_in;
        set => ChainsEV.OffsetSpacing_in = ChainsPV.OffsetSpacing_in = Math.Ceiling(value);
    }

    #endregion OffsetSpacing



    #region Elevation

    /// <summary>
    /// Left and right offsets add the vertical spacing after rounding up, and top and bottom add
    /// the horizontal spacing. With vertical spacing 12, setting 10.3 here stores 23 in both
    /// elevation collections. Set spacing first, or the old spacing is added.
    /// </summary>
    internal double OffsetElevLeft_in
    {
        get => ChainsEH.OffsetLeft_in;
        set => ChainsEH.OffsetLeft_in = ChainsEV.OffsetLeft_in = Math.Ceiling(value) + OffsetSpacingV_in;
    }

    internal double OffsetElevRight_in
    {
        get => ChainsEH.OffsetRight_in;
        set => ChainsEH.OffsetRight_in = ChainsEV.OffsetRight_in = Math.Ceiling(value) + OffsetSpacingV_in;
    }

    internal double OffsetElevTop_in
    {
        get => ChainsEH.OffsetTop_in;
        set => ChainsEH.OffsetTop_in = ChainsEV.OffsetTop_in = Math.Ceiling(value) + OffsetSpacingH_in;
    }

    internal double OffsetElevBottom_in
    {
        get => ChainsEH.OffsetBottom_in;
        set => ChainsEH.OffsetBottom_in = ChainsEV.OffsetBottom_in = Math.Ceiling(value) + OffsetSpacingH_in;
    }

    #endregion Elevation



    #region Plan

    /// <summary>
    /// Plan offsets follow the same rule as the elevation ones but write ChainsPH and ChainsPV; the
    /// getters read only the horizontal collection.
    /// </summary>
    internal double OffsetPlanLeft_in
    {
        get => ChainsPH.OffsetLeft_in;
        set => ChainsPH.OffsetLeft_in = ChainsPV.OffsetLeft_in = Math.Ceiling(value) + OffsetSpacingV_in;
    }

    internal double OffsetPlanRight_in
    {
        get => ChainsPH.OffsetRight_in;
        set => ChainsPH.OffsetRight_in = ChainsPV.OffsetRight_in = Math.Ceiling(value) + OffsetSpacingV_in;
    }

    internal double OffsetPlanTop_in
    {
        get => ChainsPH.OffsetTop_in;
        set => ChainsPH.OffsetTop_in = ChainsPV.OffsetTop_in = Math.Ceiling(value) + OffsetSpacingH_in;
    }

    internal double OffsetPlanBottom_in
    {
        get => ChainsPH.OffsetBottom_in;
        set => ChainsPH.OffsetBottom_in = ChainsPV.OffsetBottom_in = Math.Ceiling(value) + OffsetSpacingH_in;
    }

    #endregion Plan



    #region Origin

    /// <summary>
    /// Each origin setter writes the same point into both the horizontal and the vertical
    /// collection of a view, so both chain sets measure from one corner.
    /// </summary>
    internal Point3D OriginElevLeftBottom_in
    {
        get => ChainsEH.OriginLeftBottom_in;
        set => ChainsEH.OriginLeftBottom_in = ChainsEV.OriginLeftBottom_in = value;
    }

    internal Point3D OriginElevRightBottom_in
    {
        get => ChainsEH.OriginRightBottom_in;
        set => ChainsEH.OriginRightBottom_in = ChainsEV.OriginRightBottom_in = value;
    }

    internal Point3D OriginElevLeftTop_in
    {
        get => ChainsEH.OriginLeftTop_in;
        set => ChainsEH.OriginLeftTop_in = ChainsEV.OriginLeftTop_in = value;
    }

    internal Point3D OriginElevRightTop_in
    {
        get => ChainsEH.OriginRightTop_in;
        set => ChainsEH.OriginRightTop_in = ChainsEV.OriginRightTop_in = value;
    }

    internal Point3D OriginPlanLeftBottom_in
    {
        get => ChainsPH.OriginLeftBottom_in;
        set => ChainsPH.OriginLeftBottom_in = ChainsPV.OriginLeftBottom_in = value;
    }

    internal Point3D OriginPlanRightBottom_in
    {
        get => ChainsPH.OriginRightBottom_in;
        set => ChainsPH.OriginRightBottom_in = ChainsPV.OriginRightBottom_in = value;
    }

    internal Point3D OriginPlanLeftTop_in
    {
        get => ChainsPH.OriginLeftTop_in;
        set => ChainsPH.OriginLeftTop_in = ChainsPV.OriginLeftTop_in = value;
    }

    internal Point3D OriginPlanRightTop_in
    {
        get => ChainsPH.OriginRightTop_in;
        set => ChainsPH.OriginRightTop_in = ChainsPV.OriginRightTop_in = value;
    }

    #endregion Origin


    #region OffsetShippingSplit

    /// <summary>
    /// Rounds up and adds half the vertical spacing; with spacing 12, a value of 40 stores 46.
    /// </summary>
    internal double OffsetShippingSplit_in
    {
        get => mOffsetShippingSplit_in;
        set => mOffsetShippingSplit_in = Math.Ceiling(value) + (OffsetSpacingV_in / 2);
    }

    #endregion OffsetShippingSplit

    #endregion Internals



    #region Constructor

    /// <summary>
    /// Reads the vertical span of every block, from Y to Y plus height in elevation and from Y to Y
    /// plus width in plan. It then sets the four corners of each view from X 0 to the unit length
    /// at those extents.
    /// </summary>
    internal DimensionManager(QUANOTO.FeatureStrings.FeatureString fs, DrawingEngine engine, DrawingBlocks blocks)
    {
        Fs = fs;
        Engine = engine;
        Blocks = blocks;
        H3V3SB = "H3;V3;SB".Contains(Fs.Gen);
        Left = Blocks.Left;
        Right = Blocks.Right;

        // Start at the extreme doubles so the first block replaces them in Math.Min and Math.Max.
        double planBottom = double.MaxValue,
               elevBottom = double.MaxValue,
               planTop = double.MinValue,
               elevTop = double.MinValue;
        foreach (DrawingBlock block in Blocks)
        {
            elevBottom = Math.Min(elevBottom, block.ElevPlacement.Y);
            elevTop = Math.Max(elevTop, block.ElevPlacement.Y + block.Height_in);
            planBottom = Math.Min(planBottom, block.PlanPlacement.Y);
            planTop = Math.Max(planTop, block.PlanPlacement.Y + block.Width_in);
        }

        // Only shifted block layouts set OriginToTop, and only on the plan vertical chains.
        if (Blocks.HasShiftedBlocks) ChainsPV.OriginToTop = true;

        OriginElevLeftBottom_in = new Point3D(0, elevBottom, 0);
        OriginElevRightBottom_in = new Point3D(Blocks.UnitLength_in, elevBottom, 0);
        OriginElevLeftTop_in = new Point3D(0, elevTop, 0);
        OriginElevRightTop_in = new Point3D(Blocks.UnitLength_in, elevTop, 0);
        OriginPlanLeftBottom_in = new Point3D(0, planBottom, 0);
        OriginPlanRightBottom_in = new Point3D(Blocks.UnitLength_in, planBottom, 0);
        OriginPlanLeftTop_in = new Point3D(0, planTop, 0);
        OriginPlanRightTop_in = new Point3D(Blocks.UnitLength_in, planTop, 0);

        // Spacing is set after the origins. The vertical gap is the rounded horizontal one plus 4,
        // so a minimum offset of 7.5 gives spacings of 8 and 12.
        OffsetSpacingH_in = DrawingFactory.GetMinDimensionOffset(fs);
        OffsetSpacingV_in = OffsetSpacingH_in + 4;
    }

    #endregion Constructor

    private void DrawDebugBox(Point3D ll, Point3D ur, double textHeight, int colorRgb = 0xFF)
    {
    }

    private void DrawDebugBox(Point2D ll, Point2D ur, double textHeight, int colorRgb = 0xFF)
    {
        DrawDebugBox(new Point3D(ll, 0), new Point3D(ur, 0), textHeight, colorRgb);
    }

    /// <summary>
    /// Runs Manage, then draws the unmanaged dimensions followed by every chain in the four
    /// collections, skipping zero dimensions. It grows copies of the block bounds by the point
    /// where each dimension line sits and stores the results in BoundsDimensionsElev and
    /// BoundsDimensionsPlan.
    /// </summary>
    internal void DrawDimensions(bool addBlockLocations = true)
    {
        Manage(addBlockLocations);

        // The plan top is raised to the plan top origin if that lies above the blocks;
        // AddBlockLocationsH3V3SB can snap shifted top locations to that origin.
        Point2D eMin = new(BoundsBlocksElev.Min),
                eMax = new(BoundsBlocksElev.Max),
                pMin = new(BoundsBlocksPlan.Min),
                pMax = new(BoundsBlocksPlan.Max.X, Math.Max(OriginPlanLeftTop_in.Y, BoundsBlocksPlan.Max.Y));
        List<LinearDimension>? unmanaged = null;

        foreach (LinearDimension d in Unmanaged)
        {
            if (!d.IsZeroDimension)
            {
                unmanaged?.Add(d);
                Engine.DrawLinearDimension(d.Start_in, d.End_in, d.Offset_in, true);

                // figure out where the dim is drawn to add to dim bounds
                var x = d.Start_in.X; var y = d.Start_in.Y;
                // The dimension line sits at the start point moved by the offset across the
                // measured direction: X for vertical dimensions and Y for horizontal ones. Only
                // this one point enters the bounds.
                if (d.IsVertical) x += d.Offset_in;
                else y += d.Offset_in;

                // Elevation dimensions widen the elevation bounds; all others widen the plan
                // bounds.
                if (d.IsElev)
                {
                    eMax.Y = Math.Max(eMax.Y, y);
                    eMin.Y = Math.Min(eMin.Y, y);
                    eMax.X = Math.Max(eMax.X, x);
                    eMin.X = Math.Min(eMin.X, x);
                }
                else
                {
                    pMax.Y = Math.Max(pMax.Y, y);
                    pMin.Y = Math.Min(pMin.Y, y);
                    pMax.X = Math.Max(pMax.X, x);
                    pMin.X = Math.Min(pMin.X, x);
                }
            }
        }
        foreach (var c in new LinearDimensionChains[] { ChainsEH, ChainsEV, ChainsPH, ChainsPV })
        {
            foreach (var chain in c)
            {
                foreach (var d in chain.Dimensions)
                {
                    if (!d.IsZeroDimension)
                    {
                        unmanaged?.Add(d);
                        // Middle dimensions, and all dimensions when the flag is off, use the
                        // offset-based call instead.
                        if (CalculateDimensionLocations && !d.IsMiddle)
                        {
                            // The midpoint keeps the position along the dimension, and the cross
                            // coordinate becomes the chain side's origin plus the offset. For
                            // example, a left chain with origin X 0 and offset -12 gets X -12,
                            // while a bottom chain uses the bottom origin Y.
                            var dimpos = d.Start_in.GetMidpoint(d.End_in);
                            if (chain.IsLeft) dimpos.X = c.OriginLeftBottom_in.X + d.Offset_in;
                            else if (chain.IsRight) dimpos.X = c.OriginRightBottom_in.X + d.Offset_in;
                            else if (chain.IsBottom) dimpos.Y = c.OriginLeftBottom_in.Y + d.Offset_in;
                            else dimpos.Y = c.OriginLeftTop_in.Y + d.Offset_in;
                            if (d.IsVertical) Engine.DrawVerticalLinearDimension(d.Start_in, d.End_in, dimpos, true);
                            else Engine.DrawHorizontalLinearDimension(d.Start_in, d.End_in, dimpos, true);
                        }
                        else
                            Engine.DrawLinearDimension(d.Start_in, d.End_in, d.Offset_in, true);

                        // figure out where the dim is drawn to add to dim bounds
                        var x = d.Start_in.X; var y = d.Start_in.Y;
                        // Same bounds rule as for unmanaged dimensions: the start point moved by
                        // the offset.
                        if (d.IsVertical) x += d.Offset_in;
                        else y += d.Offset_in;

                        if (d.IsElev)
                        {
                            eMax.Y = Math.Max(eMax.Y, y);
                            eMin.Y = Math.Min(eMin.Y, y);
                            eMax.X = Math.Max(eMax.X, x);
                            eMin.X = Math.Min(eMin.X, x);
                        }
                        else
                        {
                            pMax.Y = Math.Max(pMax.Y, y);
                            pMin.Y = Math.Min(pMin.Y, y);
                            pMax.X = Math.Max(pMax.X, x);
                            pMin.X = Math.Min(pMin.X, x);
                        }
                    }
                }
            }
        }

        // Rebuilt on each call from the block bounds, so earlier results are not carried over.
        BoundsDimensionsElev = new(eMin, eMax);
        BoundsDimensionsPlan = new(pMin, pMax);
    }

    /// <summary>
    /// Empties the unmanaged list, the location lists and the chain collections; origins, offsets
    /// and bounds keep their values.
    /// </summary>
    internal void Clear()
    {
        Unmanaged.Clear();
        LocationsEH.Clear();
        LocationsEV.Clear();
        LocationsPH.Clear();
        LocationsPV.Clear();
        ChainsEH.Clear();
        ChainsEV.Clear();
        ChainsPH.Clear();
        ChainsPV.Clear();
    }

    /// <summary>
    /// Order matters. Locations are gathered, sorted and turned into dimensions before the chains
    /// are sorted, joined, dimensioned to origin and given offsets, and RestoreDimensions runs last
    /// on the final chains. With addBlockLocations false, only dimensions already passed to Add are
    /// processed.
    /// </summary>
    private void Manage(bool addBlockLocations)
    {
        if (addBlockLocations)
        {
            // H3V3SB configurations use the filtered pass; all others take every block's locations
            // unchanged.
            if (H3V3SB) AddBlockLocationsH3V3SB();
            else AddBlockLocations();
            SortLocations();
            AddDimensionsFromLocations();
        }

        SortChains();
        Chain();
        DimensionToOrigin();
        AssignOffsets();
        RestoreDimensions();
    }

    private void AddBlockLocations()
    {
        foreach (DrawingBlock block in Blocks)
        {
            LocationsEH.AddRange(block.DimensionLocationsEH);
            LocationsEV.AddRange(block.DimensionLocationsEV);
            LocationsPH.AddRange(block.DimensionLocationsPH);
            LocationsPV.AddRange(block.DimensionLocationsPV);
        }
    }

    /// <summary>
    /// Adds the elevation horizontal locations from every block but filters the vertical ones. Plan
    /// locations come only from blocks drawn in plan view, except that the first block at Location
    /// 0 still supplies filtered plan verticals when it is not drawn in plan.
    /// </summary>
    private void AddBlockLocationsH3V3SB()
    {
        // Middle locations are always kept. A side location is kept only when the block is on the
        // same side, so a left location from a right-only block is dropped.
        bool AddVerticalLocation(DrawingBlock block, Location.LinearDimension location)
        {
            if (!location.IsMiddle)
            {
                if (block.IsLeft && location.IsLeft) return true;
                if (block.IsRight && location.IsRight) return true;
                return false;
            }
            return true;
        }

        foreach (var block in Blocks)
        {
            LocationsEH.AddRange(block.DimensionLocationsEH);
            foreach (var loc in block.DimensionLocationsEV)
            {
                if (AddVerticalLocation(block, loc)) LocationsEV.Add(loc);
            }
            if (block.IsDrawnPlanView)
            {
                LocationsPH.AddRange(block.DimensionLocationsPH);
                foreach (var loc in block.DimensionLocationsPV)
                {
                    if (AddVerticalLocation(block, loc)) LocationsPV.Add(loc);
                }
            }
            else if (!block.IsDrawnPlanView && block.IsFirst && block.Location == 0)
            {
                foreach (var loc in block.DimensionLocationsPV)
                {
                    if (AddVerticalLocation(block, loc)) LocationsPV.Add(loc);
                }
            }
        }

        // With shifted blocks, every top plan horizontal position moves to the plan top origin Y
        // and every bottom one to the plan bottom origin Y, so each row lines up across blocks.
        if (Blocks.HasShiftedBlocks)
        {
            foreach (var loc in LocationsPH)
            {
                if (loc.IsTop) loc.Positions_in.ForEach(p => p.Y = OriginPlanLeftTop_in.Y);
                else if (loc.IsBottom) loc.Positions_in.ForEach(p => p.Y = OriginPlanLeftBottom_in.Y);
            }
        }

        // Mirrored blocks reverse the horizontal location lists in place before Manage sorts them.
        if (Blocks.HasMirroredBlocks)
        {
            LocationsEH.Reverse();
            LocationsPH.Reverse();
        }
    }

    private void SortLocations()
    {
        LocationsEH.Sort();
        LocationsEV.Sort();
        LocationsPH.Sort();
        LocationsPV.Sort();
    }

    private void SortChains()
    {
        ChainsEH.Sort();
        ChainsEV.Sort();
        ChainsPH.Sort();
        ChainsPV.Sort();
    }

    private void Chain()
    {
        ChainsEH.Chain();
        ChainsEV.Chain();
        ChainsPH.Chain();
        ChainsPV.Chain();
    }

    private void DimensionToOrigin()
    {
        ChainsEH.DimensionToOrigin();
        ChainsEV.DimensionToOrigin();
        ChainsPH.DimensionToOrigin();
        ChainsPV.DimensionToOrigin();
    }

    private void AssignOffsets()
    {
        ChainsEH.AssignOffsets();
        ChainsEV.AssignOffsets();
        ChainsPH.AssignOffsets();
        ChainsPV.AssignOffsets();
    }

    private void AddDimensionsFromLocations()
    {
        AddDimensionsFromLocations_Vertical(LocationsEV);
        AddDimensionsFromLocations_Vertical(LocationsPV);
        AddDimensionsFromLocations_Horizontal(LocationsEH);
        AddDimensionsFromLocations_Horizontal(LocationsPH);
    }

    /// <summary>
    /// Builds a run of dimensions across each row. Each position becomes the end of a dimension
    /// whose start is the previous end in the same row, beginning at the left origin of the view.
    /// Top and bottom rows keep separate running starts, and these are not reset between locations,
    /// so the sorted order of locations decides the run.
    /// </summary>
    private void AddDimensionsFromLocations_Horizontal(LinearDimensionLocations locations)
    {
        List<LinearDimension>? unmanaged = null;
        Point3D start, startBottom;
        if (locations.IsPlan)
        {
            start = OriginPlanLeftTop_in;
            startBottom = OriginPlanLeftBottom_in;
        }
        else
        {
            start = OriginElevLeftTop_in;
            startBottom = OriginElevLeftBottom_in;
        }
        Point3D end;
        foreach (Location.LinearDimension location in locations)
        {
            foreach (Point3DC p in location.Positions_in)
            {
                // For example, top positions at X 20 and 50 give dimensions from 0 to 20 and from
                // 20 to 50, each then moved onto the top origin row.
                Point3D s = location.IsTop ? start : startBottom;
                end = new(p);
                var dim = new LinearDimension(s, end, location);
                SanitizeDimension_Horizontal(dim);
                unmanaged?.Add(dim);
                Add(dim);
                if (location.IsTop) start = end;
                else startBottom = end;
            }
        }
    }

    /// <summary>
    /// For each location with at least two positions, yields one dimension per consecutive pair
    /// starting at the location's Start_in, so three positions give two dimensions. Left and right
    /// locations are pinned to X 0 or to the unit length, and middle ones keep their own X.
    /// </summary>
    private void AddDimensionsFromLocations_Vertical(LinearDimensionLocations locations)
    {
        List<LinearDimension>? unmanaged = null;
        double left = 0, right = Blocks.UnitLength_in;
        foreach (Location.LinearDimension location in locations)
        {
            // A single position cannot bound a dimension, so such locations add nothing.
            if (location.Positions_in.Count < 2) continue;
            Point3D start = new(location.Start_in);
            for (int t = 1; t < location.Positions_in.Count; ++t)
            {
                Point3D end = new(location.Positions_in[t]);
                if (location.IsLeft)
                    start.X = end.X = left;
                else if (location.IsRight)
                    start.X = end.X = right;
                var dim = new LinearDimension(start, end, location);
                SanitizeDimension_Vertical(dim);
                unmanaged?.Add(dim);
                Add(dim);
                start = end;
            }
        }
    }

    private void RestoreDimensions()
    {
        foreach (var c in new LinearDimensionChains[] { ChainsEH, ChainsEV, ChainsPH, ChainsPV })
        {
            foreach (var chain in c)
            {
                foreach (var d in chain.Dimensions)
                {
                    d.Restore();
                }
            }
        }
    }

    /// <summary>
    /// Zero dimensions and those shorter than MinMeasurement_in are dropped. A measurement of 0.5
    /// is ignored, while -3 is kept because the absolute value is tested. Unmanaged dimensions go
    /// to their own list, and managed ones are routed by view and orientation to one of the four
    /// chain collections.
    /// </summary>
    internal void Add(LinearDimension dimension, bool @managed = true)
    {
        if (dimension.IsZeroDimension || Math.Abs(dimension.Measurement_in) < MinMeasurement_in) return;
        if (!@managed)
        {
            Unmanaged.Add(dimension);
            return;
        }
        if (dimension.IsElev)
        {
            if (dimension.IsHorizontal)
                AddHorizontalDimension(ChainsEH, dimension);
            else
                AddVerticalDimension(ChainsEV, dimension);
        }
        else
        {
            if (dimension.IsHorizontal)
                AddHorizontalDimension(ChainsPH, dimension);
            else
                AddVerticalDimension(ChainsPV, dimension);
        }
    }

    /// <summary>
    /// The first pass stops if a chain already holds the dimension, or appends it to a chain with
    /// the same position whose end is close to its start. Both checks run chain by chain, so an
    /// earlier chain that can be extended takes it before later chains are checked. The second pass
    /// appends it to a chain with the same position and the same start Y to 3 decimals, such as
    /// 12.0004 and 12.0001, if it does not overlap that chain. Otherwise a new chain starts.
    /// </summary>
    private static void AddHorizontalDimension(LinearDimensionChains chains, LinearDimension dimension)
    {
        foreach (var chain in chains)
        {
            if (chain.Contains(dimension)) return;
            if (chain.Position == dimension.Position && chain.End_in.IsClose(dimension.Start_in, 1.0e-9, 0.01))
            {
                chain.Add(dimension);
                return;
            }
        }
        foreach (var chain in chains)
        {
            if (chain.
                Position == dimension.
                Position &&
                Math.Round(chain.Start_in.Y, 3) == Math.Round(dimension.Start_in.Y, 3) &&
                !chain.OverlapsDimension(dimension))
            {
                chain.Add(dimension);
                return;
            }
        }
        chains.Add(new(dimension));
    }

    /// <summary>
    /// Works like AddHorizontalDimension, but the second pass compares the start X rounded to 3
    /// decimals.
    /// </summary>
    private static void AddVerticalDimension(LinearDimensionChains chains, LinearDimension dimension)
    {
        foreach (var chain in chains)
        {
            if (chain.Contains(dimension)) return;
            if (chain.Position == dimension.Position && chain.End_in.IsClose(dimension.Start_in, 1.0e-9, 0.01))
            {
                chain.Add(dimension);
                return;
            }
        }
        foreach (var chain in chains)
        {
            if (chain.
                Position == dimension.
                Position &&
                Math.Round(chain.Start_in.X, 3) == Math.Round(dimension.Start_in.X, 3) &&
                !chain.OverlapsDimension(dimension))
            {
                chain.Add(dimension);
                return;
            }
        }
        chains.Add(new(dimension));
    }

    /// <summary>
    /// Moves a non-middle horizontal dimension by the Y gap between its start and its view's origin
    /// row: bottom rows go to the bottom origin and all others to the top. For a start Y of 37.5
    /// and an elevation top of 40, it passes 2.5. Vertical and middle dimensions are left alone.
    /// </summary>
    private void SanitizeDimension_Horizontal(LinearDimension dimension)
    {
        if (dimension.IsVertical || dimension.IsMiddle) return;
        if (dimension.IsElev)
        {
            if (dimension.IsBottom)
            {
                dimension.Adjust(0, OriginElevLeftBottom_in.Y - dimension.Start_in.Y);
                return;
            }
            dimension.Adjust(0, OriginElevLeftTop_in.Y - dimension.Start_in.Y);
            return;
        }
        if (dimension.IsPlan)
        {
            if (dimension.IsBottom)
            {
                dimension.Adjust(0, OriginPlanLeftBottom_in.Y - dimension.Start_in.Y);
                return;
            }
            dimension.Adjust(0, OriginPlanLeftTop_in.Y - dimension.Start_in.Y);
        }
    }

    /// <summary>
    /// Moves a non-middle vertical dimension by the X gap to its side's origin: left goes to the
    /// left origin and any other side to the right one. Plan views with mirrored blocks use the top
    /// origins and others use the bottom ones; as the constructor sets them, both share X 0 or the
    /// unit length.
    /// </summary>
    private void SanitizeDimension_Vertical(LinearDimension dimension)
    {
        if (dimension.IsHorizontal || dimension.IsMiddle) return;
        if (dimension.IsElev)
        {
            if (dimension.IsLeft)
            {
                dimension.Adjust(OriginElevLeftBottom_in.X - dimension.Start_in.X, 0);
                return;
            }
            dimension.Adjust(OriginElevRightBottom_in.X - dimension.Start_in.X, 0);
            return;
        }
        if (dimension.IsPlan)
        {
            if (Blocks.HasMirroredBlocks)
            {
                if (dimension.IsRight)
                {
                    dimension.Adjust(OriginPlanRightTop_in.X - dimension.Start_in.X, 0);
                    return;
                }
                dimension.Adjust(OriginPlanLeftTop_in.X - dimension.Start_in.X, 0);
                return;
            }
            if (dimension.IsRight)
            {
                dimension.Adjust(OriginPlanRightBottom_in.X - dimension.Start_in.X, 0);
                return;
            }
            dimension.Adjust(OriginPlanLeftBottom_in.X - dimension.Start_in.X, 0);
        }
    }
}


/// <summary>
/// Holds figures set by the caller and derives display values from them on each read.
/// </summary>
internal class A2LSafetyRequirementValues
{
    #region PublicFields

    internal double Charge_kg, MinimumCirculationAirflow_m3HOUR, MinimumRoomArea1_m2, MinimumRoomArea2_m2, MinimumRoomArea3_m2,
                    MinimumRoomArea4_m2;

    #endregion PublicFields



    #region PublicProperties

    /// <summary>
    /// Multiplies the stored charge by a fixed factor, so a charge of 1 gives about 35.27.
    /// </summary>
    internal double Charge_oz => Charge_kg * 35.2739619495804093;
    /// <summary>
    /// Recomputed through UnitConversions on every read, from the stored hourly airflow.
    /// </summary>
    internal double MinimumCirculationAirflow_cfm => UnitConversions.ConvertUnits(MinimumCirculationAirflow_m3HOUR, Units.CU_CubicMeter_per_Hour, Units.CU_CubicFoot, UnitType.CU_VolumeFlowRate);

    #endregion PublicProperties

    #region PublicMethods
    /// <summary>
    /// Writes both derived values with no decimals, separated by a comma and a space.
    /// </summary>
    public override string ToString()
    {
        return $"{Charge_oz:f0}, {MinimumCirculationAirflow_cfm:f0}";
    }
    #endregion PublicMethods
}

/// <summary>
/// Describes one rail as a rectangle given by its center and size, with cached corners and bounds,
/// and supplies a fixed side-view outline with its dimensions.
/// </summary>
internal class CurbDrawingRail
{
    internal double Width_in, Height_in;
    internal bool IsLeft, IsOpening;
    internal Point2D Center_in, Corner1_in, Corner2_in;
    internal Bounds2D Bounds_in;

    #region Dimensions

    internal bool IsVertical = true;
    internal bool Draw = true;
    internal Point2D DimensionPosition_in;

    #endregion Dimensions

    internal bool IsRight => !IsLeft;

    /// <summary>
    /// The corners are the center minus and plus half the size; for width 4, height 10 and center
    /// (10, 5), they are (8, 0) and (12, 10). The dimension point sits on the bottom edge, at the
    /// left edge only for a left opening rail: (8, 0) in that case and (12, 0) otherwise.
    /// </summary>
    public CurbDrawingRail(double width_in, double height_in, Point2D center_in, bool left, bool opening = false)
    {
        Width_in = width_in;
        Height_in = height_in;
        Center_in = new Point2D(center_in.X, center_in.Y);
        IsLeft = left;
        IsOpening = opening;
        var hw = width_in / 2;
        var hh = height_in / 2;
        Corner1_in = new Point2D(center_in.X - hw, center_in.Y - hh);
        Corner2_in = new Point2D(center_in.X + hw, center_in.Y + hh);
        Bounds_in = new Bounds2D(Corner1_in, Corner2_in);
        DimensionPosition_in = new Point2D(IsLeft && IsOpening ? Corner1_in.X : Corner2_in.X, Corner1_in.Y);
    }

    /// <summary>
    /// Tests for overlap using strict inequalities, treating Corner1 as the low corner and Corner2
    /// as the high one, so rails that only touch an edge return false. With xAxisOnly, only the X
    /// ranges are compared.
    /// </summary>
    internal bool IsContainedWithin(Bounds2D otherBounds_in, bool xAxisOnly = false)
    {
        var a = otherBounds_in;
        var r = Bounds_in;
        var xover = r.Corner2.X > a.Corner1.X && r.Corner1.X < a.Corner2.X;
        if (xAxisOnly) return xover;
        var yover = r.Corner2.Y > a.Corner1.Y && r.Corner1.Y < a.Corner2.Y;
        return xover && yover;
    }

    /// <summary>
    /// Both sides start from the rail's left edge X: the right profile reaches 2 below it and the
    /// left profile 4 above it.
    /// </summary>
    internal List<Point2D> GetSideViewVertices(double y_in)
    {
        if (IsLeft) return GetSideViewLeftVertices(Corner1_in.X, y_in);
        return GetSideViewRightVertices(Corner1_in.X, y_in);
    }

    /// <summary>
    /// Five points: from 4 right of x along the base to x, up 14, across 2, then down 1.
    /// </summary>
    private static List<Point2D> GetSideViewLeftVertices(double x_in, double y_in)
    {
        return
        [
            new(x_in + 4, y_in),
            new(x_in + 0, y_in),
            new(x_in + 0, y_in + 14),
            new(x_in + 2, y_in + 14),
            new(x_in + 2, y_in + 13),
        ];
    }

    /// <summary>
    /// The base runs from 2 left of x to 2 right of x, then the outline rises 14, goes back 2 to x
    /// and drops 1.
    /// </summary>
    private static List<Point2D> GetSideViewRightVertices(double x_in, double y_in)
    {
        return
        [
            new(x_in - 2, y_in),
            new(x_in + 2, y_in),
            new(x_in + 2, y_in + 14),
            new(x_in + 0, y_in + 14),
            new(x_in + 0, y_in + 13),
        ];
    }

    /// <summary>
    /// Returns three dimensions, each starting where the previous one ends. For x and y of 0 they
    /// are the base (0,0) to (4,0) at offset -6, the top (4,14) to (2,14) at offset 6, and (2,14)
    /// down to (2,13) at offset -16, measuring 4, 2 and 1. These match the 4, 14, 2 and 1 steps of
    /// the left side-view outline.
    /// </summary>
    internal static List<LinearDimension> GetSideViewDimensions(double x_in, double y_in)
    {
        var dim = new List<LinearDimension>();

        // bottom
        var start = new Point3D(x_in + 0, y_in + 0, 0);
        var end = new Point3D(x_in + 4, y_in + 0, 0);
        var offset = -6.000;
        dim.Add(new LinearDimension(start, end, offset, false, false, DimensionPosition.Bottom));

        // top
        start = new Point3D(end.X, end.Y + 14.0, 0);
        end = new Point3D(start.X - 2, start.Y, 0);
        offset = 6.000;
        dim.Add(new LinearDimension(start, end, offset, false, false, DimensionPosition.Top));

        // width
        start = new Point3D(end);
        end = new Point3D(start.X, start.Y - 1, 0.0D);
        offset = -16.000;
        dim.Add(new LinearDimension(start, end, offset, true, false, DimensionPosition.Left));

        return dim;
    }
}
