/*
 * Builds the single-sheet curb manual drawing: the helper lays out curb openings and rails in
 * inches, and this class renders them through the base class's engine, geometry on layer zero and
 * dimensions on the "ecat_annotations" layer, then turns the result into one PDF drawing file.
 * CreateDrawings fixes the order. Initialize resets and prepares the engine, DrawCurb draws
 * geometry and, through AddRails, fills the helper's rail list, DrawAnnotations measures those
 * rails, and Finalize produces the file. Running DrawAnnotations before DrawCurb would leave
 * DrawRailDimensions with no rails to measure.
 */
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Drawing.Model;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Drawing;
using WW.Cad.Model.Tables;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Drawing;

internal sealed class DynamicCurbManualDrawing : DynamicDrawing
{
    /// <summary>
    /// Holds the opening and rail layout; its Rails list stays empty until AddRails runs inside
    /// DrawRails.
    /// </summary>
    private readonly CurbManualDrawingHelper Helper;

    internal DynamicCurbManualDrawing(DrawingEngine engine, DrawingPackage package, 
        PerformanceDAO dao) : base(engine, package, dao, 
            DrawingTypes.CurbManual, DrawingMethod.CurbingManual)
    {
        // The first horizontal and vertical dimension offsets, in inches, go to the helper that
        // works out the openings and rails.
        Helper = new CurbManualDrawingHelper(
            package: package,
            hDimOffset: 10d,
            vDimOffset: 16d);
    }

    #region Create output
    #region Drawings


    /// <summary>
    /// Creates the curb manual drawing with its openings, rails and dimensions.
    /// </summary>
    internal override List<DrawingFile> CreateDrawings()
    {
        // Capacity of one because Finalize adds a single drawing file.
        List<DrawingFile> result = new List<DrawingFile>(1);

        Initialize();
        DrawCurb();
        DrawAnnotations();
        Finalize(result);

        return result;
    }

    protected override void Initialize()
    {
        // Reset comes first so the bounds, rounding, layers, layout and title block set below
        // apply to a fresh engine state.
        Engine.Reset();
        Engine.Initialize(GetDrawingExpectedModelBounds());
        Engine.DimensionRounding = GetDimensionRounding();

        Engine.AddLayer("ecat_annotations");
        Engine.AddPaperSpaceLayout("LayoutStandard", GetTemplateName());
        AddTitleBlockInfo();

        // disable the circuit flow arrow layer
        Engine.Model.Layers["CF"].Enabled = false;
    }

    protected override void Finalize(List<DrawingFile> output)
    {
        // Viewport bounds are set before the PDF is created, and the file returned by
        // Engine.Finalize is the only entry added to the output.
        SetViewPortBounds();
        Engine.CreatePdfDrawing(Type);
        output.Add(Engine.Finalize(Type));
    }

    #endregion
    #region Unit

    private void DrawCurb()
    {
        Engine.SetActiveLayer(Engine.ModelLayerZero);
        DrawOpenings();
        DrawRails();
    }

    private void DrawAnnotations()
    {
        Engine.SetActiveLayer("ecat_annotations");
        DrawOverallDimensions();
        DrawOpeningDimensions();
        DrawRailDimensions();
    }

    private void DrawOverallDimensions()
    {
        double hOffset = Helper.HClearance_in;
        double vOffset = Helper.VClearance_in;
        double railWidth = Helper.RailWidthFull_in;
        // Inner curb span between the rails. With BaseWidth 100, rail 4 and vertical clearance 10,
        // it is 100 - 8 - 20 = 72.
        double curbWidth = BaseWidth_in - railWidth * 2 - vOffset * 2;
        double curbLength = BaseLength_in - railWidth * 2 - hOffset * 2;

        // Offsets are negated so these dimensions sit below or left of the measured edges.
        double h2Offset = -Helper.HDimension2Offset_in;
        double h3Offset = -Helper.HDimension3Offset_in;
        double v1Offset = -Helper.VDimension1Offset_in;
        double v2Offset = -Helper.VDimension2Offset_in;

        // overall dim horizontal
        Point3D start = new Point3D(hOffset + railWidth, vOffset); 
        // With BaseLength 120, horizontal clearance 10 and rail 4, the inner length is 92. This
        // dimension spans x 14 to 106, and the next one, widened by a rail at each end, spans 10
        // to 110.
        Point3D end = new Point3D(start.X + curbLength, vOffset);
        Engine.DrawLinearDimension(start, end, h2Offset);

        // curb dim horizontal
        start = new Point3D(start.X - railWidth, start.Y + railWidth);
        end = new Point3D(end.X + railWidth, end.Y + railWidth);
        Engine.DrawLinearDimension(start, end, h3Offset);

        // overall dim vertical
        start = new Point3D(hOffset, vOffset + railWidth);
        end = new Point3D(hOffset, vOffset + curbWidth + railWidth);
        Engine.DrawLinearDimension(start, end, v1Offset);

        // curb dim vertical
        start = new Point3D(hOffset + railWidth, vOffset);
        end = new Point3D(start.X, vOffset + curbWidth + railWidth * 2);
        Engine.DrawLinearDimension(start, end, v2Offset);
    }

    private void DrawOpenings()
    {
        // Diagonals use this line type from the model. ForwardSlash draws corner1 to corner2,
        // BackSlash draws the other diagonal, X draws both, and any other mark leaves only the
        // rectangle.
        DxfLineType lineCut = Engine.Model.LineTypes["OPENING_RNE_RZ"];
        foreach (DrawingBlockCurbOpening opening in Helper.Openings)
        {
            Engine.DrawRectangle(opening.Corner1_in, opening.Corner2_in);
            Point3D corner3 = new Point3D(opening.Corner1_in.X, opening.Corner2_in.Y);
            Point3D corner4 = new Point3D(opening.Corner2_in.X, opening.Corner1_in.Y);

            if (opening.Mark == OpeningMark.ForwardSlash || opening.Mark == OpeningMark.X)
                Engine.DrawLine(opening.Corner1_in, opening.Corner2_in, lineCut);
            if (opening.Mark == OpeningMark.BackSlash || opening.Mark == OpeningMark.X)
                Engine.DrawLine(corner3, corner4, lineCut);
        }
    }

    private void DrawOpeningDimensions()
    {
        // Dimensions chain along the top clearance line from the inner rail edge, in the order of
        // Helper.Openings. Each opening adds a gap dimension to its Corner1 X, then a width
        // dimension. From x 14, an opening at 30 that is 20 wide gives 14–30 and 30–50, and the
        // next gap starts at 50.
        double hOffset = Helper.HClearance_in + Helper.RailWidthFull_in;
        double vOffset = BaseWidth_in - Helper.VClearance_in;
        double dimOffset = Helper.VDimension1Offset_in;
        Point3D previousEnd = new Point3D(hOffset, vOffset);
        Point3D end;
        foreach (DrawingBlockCurbOpening opening in 
            Helper.Openings.Where(o => !o.SkipDimensions))
        {
            end = new Point3D(opening.Corner1_in.X, vOffset);
            Engine.DrawLinearDimension(previousEnd, end, dimOffset);
            previousEnd = new Point3D(end);

            end = new Point3D(previousEnd.X + opening.Width_in, vOffset);
            Engine.DrawLinearDimension(previousEnd, end, dimOffset);
            previousEnd = new Point3D(end);
        }
    }

    private void DrawRails()
    {
        double baseWidth = BaseWidth_in;
        double baseLength = BaseLength_in;
        double railWidth = Helper.RailWidthFull_in;
        double curbWidth = baseWidth - railWidth * 2 - Helper.VClearance_in * 2;
        double curbLength = baseLength - railWidth * 2 - Helper.HClearance_in * 2;

        // Bottom and top horizontal rails. With the example values, the bottom one covers y 10–14
        // and the top one, shifted up by curbWidth + rail, covers y 86–90.
        Point3D start = new Point3D(Helper.HClearance_in + railWidth, Helper.VClearance_in);
        Point3D end = new Point3D(start.X + curbLength, start.Y + railWidth);
        Engine.DrawRectangle(start, end);

        start = new Point3D(start.X, start.Y + curbWidth + railWidth);
        end = new Point3D(end.X, end.Y + curbWidth + railWidth);
        Engine.DrawRectangle(start, end);

        // Must run before the loop below and before DrawRailDimensions, since it fills
        // Helper.Rails.
        AddRails();
        foreach (CurbDrawingRail rail in Helper.Rails)
        {
            Engine.DrawRectangle(new Point3D(rail.Corner1_in), new Point3D(rail.Corner2_in));

            // Vertical rails also get a side-view outline placed at the helper's side-view
            // vertical offset.
            if (rail.IsVertical)
                Engine.DrawPolyline(rail.GetSideViewVertices(Helper.RailSideViewVOffset_in), false);
        }
    }

    private void AddRails()
    {
        Helper.AddInitialRails(BaseLength_in);
        Helper.AddSupportRails();
        Helper.Sort();
    }

    private void DrawRailDimensions()
    {
        // With no rails, the side-view dimensions below are skipped too.
        if (Helper.Rails.Count == 0) return;

        double railWidth = Helper.RailWidthFull_in;
        double previousX = Helper.HClearance_in + railWidth;
        Point3D start;
        Point3D end;

        // Rails with Draw false are skipped and do not advance previousX, so the next dimension
        // starts at the last drawn rail.
        foreach (CurbDrawingRail rail in Helper.Rails.Where(r => r.Draw))
        {
            start = new Point3D(previousX, rail.DimensionPosition_in.Y - railWidth);
            end = new Point3D(rail.DimensionPosition_in.X, rail.DimensionPosition_in.Y - railWidth);
            Engine.DrawLinearDimension(start, end, -Helper.HDimension1Offset_in -
                Helper.RailWidthFull_in);
            previousX = rail.DimensionPosition_in.X;
        }

        foreach (LinearDimension dim in CurbDrawingRail.GetSideViewDimensions(
            Helper.HClearance_in - 2, Helper.RailSideViewVOffset_in))
            Engine.DrawLinearDimension(dim.Start_in, dim.End_in, dim.Offset_in, false);
    }
    #endregion
    #endregion
}
