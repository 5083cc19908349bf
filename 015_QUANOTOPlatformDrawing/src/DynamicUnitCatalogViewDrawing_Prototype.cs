/*
 * Builds one catalog drawing of a unit for one of four view types: plan and elevation, plan and
 * elevation with details, corner weights, or clearances. The constructor sets up the layout
 * template and checks that every master block it needs exists. CreateDrawings then runs a fixed
 * sequence: measure block bounds, set up the engine and title block, insert blocks, add
 * annotations for the view, restyle layers, widen the model bounds, and export. BoundsBlocksElev
 * and BoundsBlocksPlan are shared across these steps. GetBlockBounds fills them, detail layout
 * reads them, AddClearances replaces the elevation bounds, and UpdateModelBounds merges them, so
 * the call order matters.
 */
namespace QUANOTO.Platform.Drawing;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using WW;
using WW.Cad.IO;
using WW.Cad.IO.Reactors;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Base;
using WW.Math;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Model;
using Color = WW.Cad.Model.Color;
using Color1=WW.Cad.Model.Color;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Objects;
using QUANOTO.Platform.Drawing.Model;
using static QUANOTO.Platform.Drawing.DrawingEngine;
using QUANOTO.Platform.Entity;

internal class DynamicUnitCatalogViewDrawing_Prototype : DynamicDrawing
{
	private readonly UnitCatalogViewDrawingInfo Info;
	private readonly UnitCatalogViewType ViewType;
	private readonly LayoutTemplate LayoutTemplate;
	/// <summary>
	/// Filled by GetBlockBounds from master block extents. In the clearances view, AddClearances
	/// replaces it with the extent of the hatched clearance zones.
	/// </summary>
	private Bounds2D BoundsBlocksElev;
	private Bounds2D BoundsBlocksPlan;
	/// <summary>
	/// Horizontal gap between the column of stacked detail blocks and the unit blocks placed to its
	/// right.
	/// </summary>
	private readonly double BlockSpacing_in;
	/// <summary>
	/// Vertical gap between stacked detail blocks, in unscaled inches; UpdateBlocksForDetailDrawing
	/// scales it together with the details.
	/// </summary>
	private readonly double DetailBlockSpacing_in = 10;
	private readonly Color ColorDimension;
	private readonly Color ColorRed;
	private readonly Color ColorGreen;
	private readonly Color ColorBlue;
	private readonly UnitClearance UnitClearance;

	/// <summary>
	/// Sets up the font, colors and layout template, and reads clearances for the feature string.
	/// Fails fast if any referenced master block is absent.
	/// </summary>
	internal DynamicUnitCatalogViewDrawing_Prototype(
		DrawingEngine 			engine,
		DrawingPackage 			package,
		PerformanceDAO			dao,
		UnitCatalogViewDrawingInfo	info,
		UnitCatalogViewType		type
	) : base(
		engine,
		package,
		dao,
		DrawingTypes.CAT_PREPRIN,
		Domain.DrawingMethod.Legacy
	)
	{
		Engine.FontFilename = CadFontHelper.FontFileNameTwCenMT;

		Info = info;
		ViewType = type;

		ColorDimension = Color.CreateFromRgb(0x04, 0x09, 0x6d);
		ColorRed = Color.CreateFromRgb(0xe2, 0x15, 0x2e);
		ColorGreen = Color.CreateFromRgb(0x0e, 0xe4, 0x37);
		ColorBlue = Color.CreateFromRgb(0x08, 0x13, 0xea);
		BlockSpacing_in = 50;

		LayoutTemplate = new() {
			Name = "LayoutStandard",
			BlockName = "A Landscape",
			Orientation = LayoutOrientation.Landscape,
			PaperSize_in = new(11, 8.5),
			ShrinkFactor = .2,
		};

		// Units with an air-source heat pump use a title block whose name carries the " Alpha
		// Class" suffix.
		if (Fs.UnitOptions.Has_AirSourceHeatPump)
		{
			LayoutTemplate.BlockName += " Alpha Class";
		}

		LayoutTemplate.SetMargin_mm(8);
		// Every view except corner weights gets a 12.5 in vertical shift between model and paper
		// space.
		if (ViewType != UnitCatalogViewType.CornerWeights)
		{
			LayoutTemplate.ModelPaperSpaceVerticalShift_in = 12.5;
		}

		if (ViewType == UnitCatalogViewType.Clearances)
		{
			// The clearances view overrides the default shrink factor of .2 with .3.
			LayoutTemplate.ShrinkFactor = .3;
		}

		// The clearance values are strings. AddClearances parses each one, and any side whose
		// value does not parse as a number is not drawn.
		UnitClearance = dao.GetUnitClearance(package.FeatureString);

		List<string?> missingBlocks = [];

		// Detail blocks are looked up by Name, other blocks by both their elevation and plan
		// names. Names are collected so that one exception lists every missing block.
		foreach (DrawingBlock block in Blocks)
		{
			if (block.IsDetail)
			{
				if (!engine.MasterModel.Blocks.Contains(block.Name))
				{
					missingBlocks.Add(block.Name);
				}
			}
			else
			{
				if (!engine.MasterModel.Blocks.Contains(block.ElevName))
				{
					missingBlocks.Add(block.ElevName);
				}

				if (!engine.MasterModel.Blocks.Contains(block.PlanName))
				{
					missingBlocks.Add(block.PlanName);
				}
			}
		}

		if (missingBlocks.Count > 0)
		{
			string msg = "The following block(s) are missing from the master drawing: " + string.Join(", ", missingBlocks);
			throw new DataNullException(Fs, msg);
		}
	}

	/// <summary>
	/// GetBlockBounds must run before Initialize, because detail layout reads BoundsBlocksPlan.
	/// AddAnnotations must run before Finalize, because clearances overwrite the bounds that
	/// UpdateModelBounds merges.
	/// </summary>
	internal override List<DrawingFile> CreateDrawings()
	{
		List<DrawingFile> drawingFiles = new(1);
		GetBlockBounds();
		Initialize();
		AddBlocks();
		AddAnnotations();
		UpdateLayers();
		Finalize(drawingFiles);
		return drawingFiles;
	}

	protected override void Initialize()
	{
		// The engine starts from the expected model bounds; Finalize later widens them to fit the
		// placed content.
		Engine.Initialize(GetDrawingExpectedModelBounds());
		Engine.LayoutTemplate = LayoutTemplate;
		Engine.EntityCloneOptions = new EntityCloneOptions(
			Engine.FontFilename,
			true
		);
		Engine.IsLandscape = false;

		// Each view imports its own set of master layers. UpdateLayers later indexes some of these
		// layers by name.
		if (ViewType == UnitCatalogViewType.PlanElevation)
		{
			Engine.LayersToImport.Add("UnitAnnotations");
			Engine.LayersToImport.Add("UnitDimensions");
			Engine.LayersToImport.Add("CondenserFans");
			Engine.LayersToImport.Add("DetailDimensions");
			Engine.LayersToImport.Add("OutsideAirHood");
		}
		else if (ViewType == UnitCatalogViewType.PlanElevationDetails)
		{
			Engine.LayersToImport.Add("Airflow");
			Engine.LayersToImport.Add("AirflowAnnotations");
			Engine.LayersToImport.Add("Base");
			Engine.LayersToImport.Add("BaseAnnotations");
			Engine.LayersToImport.Add("Curb");
			Engine.LayersToImport.Add("CurbDimensions");
			Engine.LayersToImport.Add("DetailDimensions");
			Engine.LayersToImport.Add("DetailOutline");
			Engine.LayersToImport.Add("Internal");
			Engine.LayersToImport.Add("InternalAnnotations");
			Engine.LayersToImport.Add("Openings");
			Engine.LayersToImport.Add("OpeningsAnnotations");
			Engine.LayersToImport.Add("OpeningsDimensions");
			Engine.LayersToImport.Add("OutsideAirHood");
			// Runs here, after GetBlockBounds has set BoundsBlocksPlan, and before AddBlocks uses
			// the new placements and scales.
			UpdateBlocksForDetailDrawing();
		}
		else if (ViewType == UnitCatalogViewType.CornerWeights)
		{
			Engine.LayersToImport.Add("CondenserFans");
			Engine.LayersToImport.Add("OutsideAirHood");
		}
		else if (ViewType == UnitCatalogViewType.Clearances)
		{
			Engine.LayersToImport.Add("CondenserFans");
		}

		Engine.DimensionRounding = GetDimensionRounding();
		Engine.AddPaperSpaceLayout();
		Engine.CloneStyles();
		AddTitleBlockInfo();
	}

	protected override void Finalize(List<DrawingFile> output)
	{
		// The bounds are merged before the viewport is fitted and the PDF is created, so the
		// viewport covers blocks, annotations and clearance zones.
		UpdateModelBounds();
		SetViewPortBounds(LayoutTemplate);
		Engine.CreatePdfDrawing(Type, null);
		output.Add(Engine.Finalize(Type));
	}

	private void AddBlocks()
	{
		Engine.SetActiveLayer(Engine.ModelLayerZero);
		AddDrawingBlocks();
	}

	private void AddAnnotations()
	{
		// Only these two views get annotations drawn in code; the plan and elevation views rely on
		// content from the imported layers.
		if (ViewType == UnitCatalogViewType.CornerWeights)
		{
			AddCornerWeights();
			AddCg();
			AddWeightInfo();
		}
		else if (ViewType == UnitCatalogViewType.Clearances)
		{
			AddClearances();
		}
	}

	/// <summary>
	/// Labels sit 6 in outside each corner of the base rectangle (0,0)–(BaseLength, BaseWidth).
	/// Corners 1–4 are SW, NW, SE and NE. Left corners are right-aligned and south corners
	/// top-aligned, so each label reads away from the unit.
	/// </summary>
	private void AddCornerWeights()
	{
		Engine.SetActiveLayer(Engine.ModelLayerZero);
		double offset = 6;
		double textHeight = 5;
		Point3D cornerSw = new(-offset, -offset, 0);
		Point3D cornerNw = new(-offset, BaseWidth_in + offset, 0);
		Point3D cornerSe = new(BaseLength_in + offset, -offset, 0);
		Point3D cornerNe = new(BaseLength_in + offset, BaseWidth_in + offset, 0);

		TextHorizontalAlignment halign = TextHorizontalAlignment.Right;
		TextVerticalAlignment valign = TextVerticalAlignment.Top;

		Engine.DrawText($"{Weights.Corner1Weight} lbs", cornerSw, textHeight, halign, valign);

		valign = TextVerticalAlignment.Baseline;
		Engine.DrawText($"{Weights.Corner2Weight} lbs", cornerNw, textHeight, halign, valign);

		halign = TextHorizontalAlignment.Left;
		valign = TextVerticalAlignment.Top;
		Engine.DrawText($"{Weights.Corner3Weight} lbs", cornerSe, textHeight, halign, valign);

		valign = TextVerticalAlignment.Baseline;
		Engine.DrawText($"{Weights.Corner4Weight} lbs", cornerNe, textHeight, halign, valign);
	}

	/// <summary>
	/// Skipped when the corner weights are not valid. The marker is a circle of radius 4 with two
	/// diagonals. d = 4·√2/2 ≈ 2.83, so each diagonal ends on the circle at 45°; the
	/// north/south/west/east names refer to these diagonal ends.
	/// </summary>
	private void AddCg()
	{
		if (!Weights.HasValidCornerWeights()) { return; }
		double offset = 4;
		double textHt = 5;
		Point3D cg = new(Weights.Cg.X, Weights.Cg.Y, 0);
		double d = offset * Math.Sqrt(2) / 2;
		Point3D north = new(cg.X - d, cg.Y - d, 0);
		Point3D south = new(cg.X + d, cg.Y + d, 0);
		Point3D west = new(cg.X - d, cg.Y + d, 0);
		Point3D east = new(cg.X + d, cg.Y - d, 0);
		Engine.DrawCircle(cg, offset, 0xFF0000);
		Engine.DrawLine(north, south, 0xFF0000, null);
		Engine.DrawLine(west, east, 0xFF0000, null);

		// The label is right-aligned 5.5 in (4 × 1.375) left of the CG, clear of the circle.
		Engine.DrawText("CG",
			new Point3D(cg.X - offset * 1.375, cg.Y, 0),
			textHt,
			0xFF0000,
			TextHorizontalAlignment.Right,
			TextVerticalAlignment.Middle
		);

		Point3D p1, p2;

		// Dimensions run from the base origin to the CG's X and then its Y, both at offset -15.
		p1 = new(0, 0, 0);
		p2 = new(Weights.Cg.X, 0, 0);
		Engine.DrawLinearDimension(p1, p2, -15);

		p1 = new(0, 0, 0);
		p2 = new(0, Weights.Cg.Y, 0);
		Engine.DrawLinearDimension(p1, p2, -15);
	}

	private void AddWeightInfo()
	{
		double textHeight = .08661417322834647;
		// Start point is the paper height minus the top and bottom margins, then moved 2 mm
		// (converted to inches by /25.4) in from the top and left. The text goes into the title
		// block, not model space.
		double baseY = LayoutTemplate.PaperSize_in.Height - LayoutTemplate.TopMargin_in - LayoutTemplate.BottomMargin_in;
		const double LEFT_MARGIN_MM = 2;
		double baseX = 0;
		baseY -= LEFT_MARGIN_MM / 25.4;

		baseX += LEFT_MARGIN_MM / 25.4;
		DrawingEngine.DrawMText(Engine.TitleBlock, Fs.FullFeatureString, new Point3D(baseX, baseY, 0), textHeight, AttachmentPoint.TopLeft);

		// Drops below the feature-string line by one text height plus the 2 mm gap.
		baseY -= textHeight + LEFT_MARGIN_MM / 25.4;
		List<string> lines =
		[
			$"Shipping Weight: {Weights.ShippingWeight:f0} lbs {"%%p\x0035%"}",
			$"Operating Weight: {Weights.OperatingWeight:f0} lbs {"%%p\x0035%"}",
			$"Center of Gravity (X, Y): {Weights.Cg.X:f1} in, {Weights.Cg.Y:f1} in",
		];
		// \P is the MText paragraph break, so the three lines form a single multi-line entity.
		DrawingEngine.DrawMText(Engine.TitleBlock, string.Join(@"\P", lines), new Point3D(baseX, baseY, 0), textHeight, AttachmentPoint.TopLeft);
	}

	/// <summary>
	/// X runs along the unit length (the first block's Length_in) and Y across the base width.
	/// Right clearance is hatched below y=0, left above BaseWidth, front left of x=0, and back
	/// beyond the unit length. The four locals collect the extents that become BoundsBlocksElev.
	/// Example: right 36, front 48, no left or back gives min (-48,-36) and max (BaseLength,
	/// BaseWidth).
	/// </summary>
	private void AddClearances()
	{
		double right = BaseWidth_in;
		double bottom = 0;
		double left = BaseLength_in;
		double top = 0;

		DrawingBlock block = Blocks.First();
		double unitWidth = block.Length_in;

		// One line family at 45°, offset 6.25 in each axis, with dash length 12.5.
		var hatchPattern = new DxfPattern();
		var hatchLine = new DxfPattern.Line();
		hatchPattern.Lines.Add(hatchLine);
		hatchLine.Angle = 45 / 180.0 * Math.PI;
		hatchLine.Offset = new Vector2D(12.5 / 2.0, -12.5 / 2.0);
		hatchLine.DashLengths.Add(12.5);

		if (double.TryParse(UnitClearance.Right_in, out double right_in))
		{
			List<Point2D> corners =
			[
				new(0, 0),
				new(unitWidth, 0),
				new(unitWidth, -right_in),
				new(0, -right_in),
			];
			Engine.DrawHatch(corners, hatchPattern, true);

			Point3D p1, p2;
			p1 = new(0, 0, 0);
			p2 = new(0, -right_in, 0);
			Engine.DrawLinearDimension(p1, p2, -15, true);

			bottom = -right_in;
		}

		if (double.TryParse(UnitClearance.Left_in, out double left_in))
		{
			List<Point2D> corners;
			double d;
			
			// With a condenser section, the left zone starts at BaseWidth + size.Y and wraps
			// around the section. Example: BaseWidth 90, size (60,20), left 48 give yMin2 = 110
			// and d = 158, for a six-point outline
			// (0,110),(0,158),(uw,158),(uw,90),(60,90),(60,110). An extra dimension marks the
			// 110–158 span.
			if (block.CondenserSectionSize is Point2D size)
			{
				double yMin = size.Y;
				double xMax = size.X;

				double yMin2 = BaseWidth_in + yMin;
				d = BaseWidth_in + yMin + left_in;

				corners =
				[
					new(0, yMin2), //bottom-left
					new(0, d), //top-left
					new(unitWidth, d), //top-right
					new(unitWidth, BaseWidth_in), //bottom-right
					new(xMax, BaseWidth_in), //bottom-rightmost
					new(xMax, yMin2), //left
				];

				Point3D p3, p4;
				p3 = new(0, yMin2, 0);
				p4 = new(0, d, 0);
				Engine.DrawLinearDimension(p3, p4, -15, true);
			}
			else
			{
				d = BaseWidth_in + left_in;

				corners =
				[
					new(0, BaseWidth_in), //bottom-left
					new(0, BaseWidth_in + left_in), //top-left
					new(unitWidth, BaseWidth_in + left_in), //top-right
					new(unitWidth, BaseWidth_in), //bottom-right
				];
			}
			
			Engine.DrawHatch(corners, hatchPattern, true);

			Point3D p1, p2;
			p1 = new(unitWidth, BaseWidth_in, 0);
			p2 = new(unitWidth, d, 0);
			Engine.DrawLinearDimension(p1, p2, 15, true);

			// Only left_in is added here, so the stored top extent is BaseWidth plus the left
			// clearance.
			right += left_in;
		}

		if (double.TryParse(UnitClearance.Front_in, out double front_in))
		{
			List<Point2D> corners =
			[
				new(-front_in, 0),
				new(-front_in, BaseWidth_in),
				new(0, BaseWidth_in),
				new(0, 0),
			];
			Engine.DrawHatch(corners, hatchPattern, true);

			Point3D p1, p2;
			p1 = new(0, BaseWidth_in, 0);
			p2 = new(-front_in, BaseWidth_in, 0);
			Engine.DrawLinearDimension(p1, p2, 15, true);

			top = -front_in;
		}

		if (double.TryParse(UnitClearance.Back_in, out double back_in))
		{
			List<Point2D> corners =
			[
				new(unitWidth, 0),
				new(unitWidth, BaseWidth_in),
				new(unitWidth + back_in, BaseWidth_in),
				new(unitWidth + back_in, 0),
			];
			Engine.DrawHatch(corners, hatchPattern, true);

			Point3D p1, p2;
			p1 = new(unitWidth, 0, 0);
			p2 = new(unitWidth + back_in, 0, 0);
			Engine.DrawLinearDimension(p1, p2, -15, true);

			left += back_in;
		}

		// Replaces the elevation bounds from GetBlockBounds; the clearances view inserts only a
		// plan block.
		BoundsBlocksElev = new(
			new(top, bottom),
			new(left, right)
		);
	}

	/// <summary>
	/// Layers are indexed directly, which assumes each layer exists in the model; only Curb is
	/// checked first.
	/// </summary>
	private void UpdateLayers()
	{
		if (ViewType == UnitCatalogViewType.Clearances)
		{
			Engine.Model.Layers["OutsideAirHood"].LineType = Engine.Model.LineTypes["OPENING_RNE_RZ"];
		}
		else if (ViewType == UnitCatalogViewType.PlanElevationDetails)
		{
			Engine.Model.Layers["Airflow"].Color = ColorBlue;
			if (Engine.Model.Layers.Contains("Curb")) Engine.Model.Layers["Curb"].Color = ColorGreen;
			Engine.Model.Layers["Openings"].Color = ColorRed;
			Engine.Model.Layers["Internal"].Color = ColorRed;
			if (Engine.Model.Layers.Contains("Curb")) Engine.Model.Layers["Curb"].LineType = Engine.Model.LineTypes["OPENING_RNE_RZ"];
			Engine.Model.Layers["DetailOutline"].LineType = Engine.Model.LineTypes["OPENING_RNE_RZ"];
			Engine.Model.Layers["Openings"].LineType = Engine.Model.LineTypes["OPENING_RNE_RZ"];
		}
	}

	/// <summary>
	/// Reads master extents for each non-detail block and stores them on the block. The Y ranges
	/// start from 0..UnitHeight (elevation) and 0..BaseWidth (plan), so they never fall inside the
	/// unit itself. The X range comes from the first and last non-detail blocks only. First and
	/// Last throw if every block is a detail.
	/// </summary>
	private void GetBlockBounds()
	{
		DrawingBlock firstBlock = Blocks.First(b => !b.IsDetail);
		DrawingBlock lastBlock = Blocks.Last(b => !b.IsDetail);

		double minElevY = 0;
		double minPlanY = 0;
		double maxElevY = UnitHeight_in;
		double maxPlanY = BaseWidth_in;

		foreach (DrawingBlock block in Blocks)
		{
			if (block.IsDetail)
				continue;

			Bounds3D bb;

			// get elevation bounds
			bb = Engine.GetMasterBlockBounds(block.ElevName);
			block.ElevBounds = new Bounds2D(bb);

			minElevY = Math.Min(minElevY, bb.Min.Y);
			// Only the top edge includes the block's vertical placement; the bottom edge and the
			// plan Y range use raw block extents.
			maxElevY = Math.Max(maxElevY, bb.Max.Y + block.ElevPlacement.Y);

			// get plan bounds
			bb = Engine.GetMasterBlockBounds(block.PlanName);
			block.PlanBounds = new Bounds2D(bb);

			minPlanY = Math.Min(minPlanY, bb.Min.Y);
			maxPlanY = Math.Max(maxPlanY, bb.Max.Y);
		}

		// Values are rounded to three decimals so that tiny floating differences do not change the
		// bounds.
		double minElevX = Math.Round(firstBlock.ElevBounds.Min.X, 3);
		double minPlanX = Math.Round(firstBlock.PlanBounds.Min.X, 3);

		double maxElevX = Math.Round(lastBlock.ElevBounds.Max.X + lastBlock.ElevPlacement.X, 3);
		double maxPlanX = Math.Round(lastBlock.PlanBounds.Max.X + lastBlock.PlanPlacement.X, 3);

		minElevY = Math.Round(minElevY, 3);
		minPlanY = Math.Round(minPlanY, 3);
		maxElevY = Math.Round(maxElevY, 3);
		maxPlanY = Math.Round(maxPlanY, 3);

		BoundsBlocksElev = new(
			new(minElevX, minElevY),
			new(maxElevX, maxElevY)
		);

		BoundsBlocksPlan = new(
			new(minPlanX, minPlanY),
			new(maxPlanX, maxPlanY)
		);
	}

	/// <summary>
	/// Stacks detail blocks upward from y=0, scaled so the stack fills 95% of the unit plan's top
	/// Y. Then moves the unit blocks right of the details. Example: plan top 180, detail heights
	/// 100 and 140 give detailHeight 260 and scl ≈ 0.658. The second detail then starts at y ≈
	/// 72.4.
	/// </summary>
	private void UpdateBlocksForDetailDrawing()
	{
		// get total height of all details
		double detailHeight = 0;
		foreach (DrawingBlock block in Blocks)
		{
			if (!block.IsDetail) continue;

			// get details bounds
			Bounds3D dbb = Engine.GetMasterBlockBounds(block.Name);
			block.ElevBounds = new Bounds2D(dbb);

			// Each detail adds its top Y plus the spacing, so the total also includes a trailing
			// gap.
			detailHeight += dbb.Max.Y + DetailBlockSpacing_in;
		}

		// get the height of unit for scaling factor
		double yMax = Blocks.First(b => !b.IsDetail).PlanPlacement.Y + BoundsBlocksPlan.Max.Y;

		// reset
		double maxX = 0;

		// get the scaling factor, ex: 0.7238 means the blocks need shrink to 72.38%
		double scl = yMax / detailHeight * 0.95;
		double dbSpace = DetailBlockSpacing_in * scl;

		// update block elevations
		double y = 0;
		foreach (DrawingBlock block in Blocks)
		{
			if (!block.IsDetail) continue;

			block.Scale = new Point3D(scl, scl, scl);

			block.ElevPlacement.Y = y;
			y += block.ElevBounds.Max.Y * scl + dbSpace;

			// Uses the unscaled X extent, so the gap to the unit blocks is measured from the
			// detail's full-size width.
			maxX = Math.Max(maxX, block.ElevBounds.Max.X);
		}

		// find new x
		double x = maxX + BlockSpacing_in;

		// update block x placement
		foreach (DrawingBlock block in Blocks)
		{
			if (block.IsDetail) continue;

			// Only X changes; the unit blocks keep their own vertical placements.
			block.ElevPlacement.X = x;
			block.PlanPlacement.X = x;
		}
	}

	private void AddDrawingBlocks()
	{
		// These views insert only the first block's plan view, using the overload without a
		// placement.
		if (ViewType == UnitCatalogViewType.CornerWeights || ViewType == UnitCatalogViewType.Clearances)
		{
			DrawingBlock block = Blocks[0];
			Engine.AddBlockFromMaster(block.PlanName);
		}
		else if (ViewType == UnitCatalogViewType.PlanElevationDetails)
		{
			foreach (DrawingBlock block in Blocks)
			{
				if (block.IsDetail)
				{
					// Details take their computed scale; unit blocks are inserted at full size.
					Engine.AddBlockFromMaster(block.ElevPlacement, block.Name, block.Scale);
				}
				else
				{
					Engine.AddBlockFromMaster(block.ElevPlacement, block.ElevName);
					Engine.AddBlockFromMaster(block.PlanPlacement, block.PlanName);
				}
			}
		}
		else
		{
			foreach (DrawingBlock block in Blocks)
			{
				Engine.AddBlockFromMaster(block.ElevPlacement, block.ElevName);
				Engine.AddBlockFromMaster(block.PlanPlacement, block.PlanName);
			}
		}
	}

	/// <summary>
	/// X spans both bound sets. Y runs from the bottom of the elevation bounds to the top of the
	/// plan bounds. The result is then widened by anything already in the engine's model bounds,
	/// such as dimensions and labels.
	/// </summary>
	private void UpdateModelBounds()
	{
		// new bounds
		double minX = Math.Min(BoundsBlocksElev.Min.X, BoundsBlocksPlan.Min.X);
		double maxX = Math.Max(BoundsBlocksElev.Max.X, BoundsBlocksPlan.Max.X);
		double minY = BoundsBlocksElev.Min.Y;
		double maxY = BoundsBlocksPlan.Max.Y;

		// model bounds from other content
		minX = Math.Min(minX, Engine.ModelBounds.Min.X);
		maxX = Math.Max(maxX, Engine.ModelBounds.Max.X);
		minY = Math.Min(minY, Engine.ModelBounds.Min.Y);
		maxY = Math.Max(maxY, Engine.ModelBounds.Max.Y);

		Engine.ModelBounds = new(
			new(minX, minY, 0),
			new(maxX, maxY, 0)
		);
	}

	internal override void AddTitleBlockInfo()
	{
		// Views without a case here throw, so a new view type needs its own description.
		string description = ViewType switch
		{
			UnitCatalogViewType.PlanElevation => Info.DrawingDescription,
			UnitCatalogViewType.PlanElevationDetails => Info.DrawingDescription,
			UnitCatalogViewType.CornerWeights => "UNIT CORNER WEIGHTS AND CG",
			UnitCatalogViewType.Clearances => "UNIT CLEARANCES",
			_ => throw new NotImplementedException(),
		};

		// Keys are placeholder substrings in the title block text. Each is replaced by plain
		// substring search, so replacement order matters when one key's text appears inside
		// another value.
		Dictionary<string, string> strings = new()
		{
			{ "DESCRIPTION", description },
			{ "JOB_NAME", Package.AuxInfo.JobName },
			{ "UNIT_TAG", Package.AuxInfo.UnitTag },
			{ "DWG_NO", Info.DrawingNumber },
			{ "DWG_REV", Info.DrawingRevision },
			{ "PREPARED_FOR", Package.AuxInfo.RepName },
			{ "DATE_TIME", DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") },
			{ "ECAT_VERSION", Package.AuxInfo.EcatVersionNumber },
			{ "DLL_VERSION", Assembly.GetExecutingAssembly().GetName().Version.ToString() },
		};

		// Only DxfText and DxfMText entities are searched; other title block entities are left
		// unchanged.
		foreach (DxfEntity entity in Engine.TitleBlock.Entities)
		{
			if (entity is DxfText txt)
			{
				foreach (var s in strings)
				{
					if (txt.Text.Contains(s.Key))
					{
						txt.Text = txt.Text.Replace(s.Key, s.Value);
					}
				}
			}
			else if (entity is DxfMText mtxt)
			{
				foreach (var s in strings)
				{
					if (mtxt.Text.Contains(s.Key))
					{
						mtxt.Text = mtxt.Text.Replace(s.Key, s.Value);
					}
				}
			}
		}
	}
}
