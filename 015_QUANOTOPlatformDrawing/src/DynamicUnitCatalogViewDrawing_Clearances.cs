/*
 * Draws the unit block with hatched clearance zones around it and dimensions each zone from the
 * unit edge. The constructor builds the single "UNIT_TOP" block. It also records a condenser
 * section size when HasAcCondenser is set with RNA, RNB or RNC, and derives UnitLength_in, the
 * base length plus any end-mounted preheat or exhaust fan section. CreateDrawings sizes the view
 * from the master block, inserts the block, and then annotates. GetClearanceSides builds an open
 * outline for each side. AddClearances extends each outline by its parsed clearance, hatches and
 * dimensions it, and finally widens BoundsBlocksElev to cover every hatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model.Entities;
using WW.Math;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;
using C = QUANOTO.Platform.Constants;

namespace QUANOTO.Platform.Drawing
{
	/// <summary>
	/// data class for dynamic unit catalog view Clearances drawing
	/// </summary>
	internal sealed class DynamicUnitCatalogViewDrawing_Clearances : DynamicUnitCatalogViewDrawing
	{
		/// <summary>
		/// top block that contains drawn objects
		/// </summary>
		private readonly DrawingBlock Top;

		/// <summary>
		/// DxfPattern
		/// </summary>
		private readonly DxfPattern Pattern;

		/// <summary>
		/// unit length in inches
		/// </summary>
		private readonly double UnitLength_in;

		internal DynamicUnitCatalogViewDrawing_Clearances(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao, UnitCatalogViewDrawingInfo info) : base(engine, package, dao, info, UnitCatalogViewType.Clearances)
		{
			LayoutTemplate.ShrinkFactor = 0.3;
			// Only units with RND false get the 6 in model/paper-space vertical shift; RND units
			// keep the template value.
			if (!RND)
			{
				LayoutTemplate.ModelPaperSpaceVerticalShift_in = 6;
			}

			// The block sits at the origin, so the clearance outlines use the same frame: x runs
			// from 0 to UnitLength_in and y from 0 to BaseWidth_in.
			Top = new DrawingBlock("UNIT_TOP")
			{
				Width_in = BaseWidth_in,
				Length_in = BaseLength_in,
				Height_in = UnitHeight_in,
				ElevPlacement = new(0, 0, 0),
				PlanPlacement = new(0, 0, 0)
			};
			
			if (HasAcCondenser)
			{
				// CondenserSectionSize stays null otherwise, and later code tests it with a
				// pattern match, so without it the condenser step in the outline and the extra
				// condenser dimension are skipped. X holds the section length and Y its width.
				if ((RNA || RNB || RNC))
				{
					Top.CondenserSectionSize = new Point2D(CondenserSectionLength_in, CondenserSectionWidth_in);
				}
			}

			Blocks.Add(Top);
			CheckBlocks();

			//needed for interior outline
			UnitLength_in = BaseLength_in;

			// When both sections exist only the longer one is added, e.g. preheat 30 and fan 40
			// add 40, not 70.
			double oaPreheatExhaustFanVerticalLength = 0;
			// && binds tighter than ||, so the extension applies when IsRq and IsRncHorizontal are
			// both false, or whenever IsRncHorizontalEndReturn is set. The IsRq branches of
			// GetClearanceSides therefore add the preheat length on top of UnitLength_in
			// themselves.
			if (!IsRq && !IsRncHorizontal || IsRncHorizontalEndReturn)
			{
				if (HasOaPreheatAndExternalEaFan)
				{
					oaPreheatExhaustFanVerticalLength = System.Math.Max(OAElectricPreheatLength_in, ExhaustFanSectionLength_in);
				}
				else if (HasOaPreheat)
				{
					oaPreheatExhaustFanVerticalLength = OAElectricPreheatLength_in;
				}
				else if (HasExternalEaFan)
				{
					oaPreheatExhaustFanVerticalLength = ExhaustFanSectionLength_in;
				}
			}
			UnitLength_in += oaPreheatExhaustFanVerticalLength;

			// One hatch pattern is shared by every clearance zone: a single line family at 45°
			// (PI/4 radians), with successive lines offset by (6.25, -6.25) and a dash length of
			// 12.5.
			Pattern = new();
			DxfPattern.Line patternLine1 = new();
			patternLine1.Angle = System.Math.PI * 0.25;
			patternLine1.Offset = new(6.25, -6.25);
			patternLine1.DashLengths.Add(12.5);
			Pattern.Lines.Add(patternLine1);
		}

		/// <summary>
		/// The order matters: master-block bounds are read before Initialize, and the block is
		/// inserted before the annotations. AddClearances then replaces BoundsBlocksElev with the
		/// hatched extent before Finalize receives the list.
		/// </summary>
		internal override List<DrawingFile> CreateDrawings()
		{
			List<DrawingFile> drawings = new(1);

			GetBlockBounds();

			Initialize();

			AddBlocks();
			AddAnnotations();

			Finalize(drawings);
			return drawings;
		}

		/// <summary>
		/// The y range starts at 0..UnitHeight_in and widens to the master block's extent, adding
		/// Top.ElevPlacement.Y to the top, then is rounded to 3 decimals. e.g. height 60 with block
		/// y -2..58 gives -2..60. The x range stays 0..BaseLength_in whatever the block's own x
		/// extent is.
		/// </summary>
		private void GetBlockBounds()
		{
			//bounds in model space = elevation view with placement accounted for
			Bounds3D bounds;
			double minY = 0;
			double maxY = UnitHeight_in;

			bounds = Engine.GetMasterBlockBounds(Top.Name);
			Top.ElevBounds = new(bounds);
			minY = System.Math.Min(minY, bounds.Min.Y);
			maxY = System.Math.Max(maxY, bounds.Max.Y + Top.ElevPlacement.Y);

			//update union block min/max X/Y if needed
			//round first, then set block bounds
			minY = System.Math.Round(minY, 3);
			maxY = System.Math.Round(maxY, 3);

			BoundsBlocksElev = new(new(0, minY), new(BaseLength_in, maxY));
		}

		/// <summary>
		/// handle adding block to drawing
		/// elevation view. Block origin = elevation view placement point.
		/// </summary>
		protected override void AddDrawingBlocks()
		{
			Engine.AddBlockFromMaster(Top.Name);
		}

		private void AddAnnotations()
		{
			// GetClearanceSides must run first, because AddClearances indexes its dictionary
			// directly and appends closing points to those same lists.
			Dictionary<UnitSide, List<Point2D>> clearanceSides = GetClearanceSides();
			AddClearances(clearanceSides);
		}

		private void DrawClearance(List<Point2D> points)
		{
			Engine.DrawHatch(points, Pattern, true);
		}

		/// <summary>
		/// Each clearance string is parsed with double.TryParse. A side whose string is null or
		/// unparsable gets no hatch and no dimension, and its edge of the bounds stays at the unit
		/// outline. For a parsed side, the outline from GetClearanceSides is pushed outward by the
		/// clearance, closed with two far corner points in place, hatched and dimensioned from the
		/// unit edge.
		/// </summary>
		private void AddClearances(Dictionary<UnitSide, List<Point2D>> sides)
		{
			// The starting bounds are the unit outline itself.
			double blockMinX = 0;
			double blockMaxX = UnitLength_in;
			double blockMinY = 0;
			double blockMaxY = BaseWidth_in;

			List<Point2D> drawPoints;
			Point3D p0;
			Point3D p1;

			//left
			double left;
			// The x = 0 side starts from the fixed two-point line (0,0)-(0,BaseWidth_in), so
			// newMinX is just minus the clearance. e.g. 36 gives the rectangle
			// (0,0),(0,W),(-36,W),(-36,0).
			if (double.TryParse(Clearances.Front_in, out left))
			{
				drawPoints = sides[UnitSide.Front];
				double newMinX = drawPoints.Min(p => p.X) - left;
				drawPoints.Add(new(newMinX, BaseWidth_in));
				drawPoints.Add(new(newMinX, 0));
				//hatch
				DrawClearance(drawPoints);
				//dimension
				p0 = new(0, BaseWidth_in, 0);
				p1 = new(newMinX, BaseWidth_in, 0);
				Engine.DrawLinearDimension(p0, p1, 15, true);
				blockMinX = newMinX;
			}
			
			//back
			double back;
			// The y = BaseWidth_in side uses the outline stored under UnitSide.Left. Its zone is
			// measured from the outline's highest point, so a condenser step pushes it out: W 80,
			// condenser 20 and clearance 48 give maxY 148. The two added points run right to left,
			// closing an outline that was listed left to right.
			if (double.TryParse(Clearances.Left_in, out back))
			{
				drawPoints = sides[UnitSide.Left];
				double maxY;
				// Here the zone is measured from BaseWidth_in alone, ignoring any condenser step
				// in the outline.
				if (IsRncHorizontal)
				{
					maxY = BaseWidth_in + back; //back and controls match
				}
				else
				{
					maxY = drawPoints.Max(p => p.Y) + back;
				}
				drawPoints.Add(new(UnitLength_in, maxY));
				drawPoints.Add(new(0, maxY));
				//hatch
				DrawClearance(drawPoints);
				//dimension
				p0 = new(UnitLength_in, BaseWidth_in, 0);
				p1 = new(UnitLength_in, maxY, 0);
				Engine.DrawLinearDimension(p0, p1, 15, true);
				blockMaxY = maxY;

				//roof curb mounted with incline - cond cliffs
				if ((RNA || RNB || RNC))
				{
					if ((HasAcCondenser || HasWcCondenser))
					{
						// A second dimension at x = 0 measures only the gap from the condenser
						// face to the zone edge, e.g. 148 - (80 + 20) = 48.
						if ((Top.CondenserSectionSize is Point2D condenserSection))
						{
							//block - Top
							p0 = new(0, BaseWidth_in + condenserSection.Y, 0);
							p1 = new(0, maxY, 0);
							Engine.DrawLinearDimension(p0, p1, -15, true);
						}
					}
				}
			}

			//right
			double right;
			// The zone starts from the farthest outline point. e.g. preheat reaching UnitLength_in
			// + 30 with clearance 36 ends at UnitLength_in + 66. The dimension still starts at
			// UnitLength_in, so it includes the protrusion.
			if (double.TryParse(Clearances.Back_in, out right))
			{
				drawPoints = sides[UnitSide.Back];
				double newMaxX = drawPoints.Max(p => p.X) + right;
				drawPoints.Add(new(newMaxX, BaseWidth_in));
				drawPoints.Add(new(newMaxX, 0));
				//hatch
				DrawClearance(drawPoints);
				//dimension
				p0 = new(UnitLength_in, 0, 0);
				p1 = new(newMaxX, 0, 0);
				Engine.DrawLinearDimension(p0, p1, -15, true);
				blockMaxX = newMaxX;
			}

			//controls
			double controls;
			// The zone starts below the lowest outline point. e.g. a preheat notch at y = -30 with
			// clearance 42 gives newMinY -72.
			if (double.TryParse(Clearances.Right_in, out controls))
			{
				drawPoints = sides[UnitSide.Right];
				double newMinY = drawPoints.Min(p => p.Y) - controls;
				drawPoints.Add(new(UnitLength_in, newMinY));
				drawPoints.Add(new(0, newMinY));
				//hatch
				DrawClearance(drawPoints);
				//dimension
				p0 = new(0, 0, 0);
				p1 = new(0, newMinY, 0);
				Engine.DrawLinearDimension(p0, p1, -15, true);
				blockMinY = newMinY;
			}

			// This replaces the bounds set by GetBlockBounds with the unit plus every hatched
			// zone. Sides that did not parse keep their starting values.
			BoundsBlocksElev = new(new(blockMinX, blockMinY), new(blockMaxX, blockMaxY));
		}

		/// <summary>
		/// Builds, for each side, an open polyline tracing the unit edge and any section that
		/// protrudes from it. Points are ordered so AddClearances can close each polyline with two
		/// far corner points. The if-else chain takes the first matching arrangement, so the
		/// specific IsRq combinations must stay ahead of the broader ones. Every branch fills all
		/// three lists, so the Min and Max calls in AddClearances never see an empty list.
		/// </summary>
		private Dictionary<UnitSide, List<Point2D>> GetClearanceSides()
		{
			bool hasRncCurb = RNA || RNB || RNC;

			List<Point2D> frontDrawPoints = new(8);
			List<Point2D> backDrawPoints = new(8);
			List<Point2D> rightDrawPoints = new(8);

			//FRONT - RIGHT
			if (IsRnd || (IsRq && !HasOaPreheat && !HasExternalEaFan))
			{
				//front
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//back
				backDrawPoints.Add(new(UnitLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//torit heat wheel and electric preheat (side by side)
			else if (IsRq && HasHeatWheel && HasOaPreheat)
			{
				//front
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//back
				backDrawPoints.Add(new(UnitLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				//left
				rightDrawPoints.Add(new(0, 0));
				// The preheat drops below the y = 0 edge at the far end, spanning x from
				// UnitLength_in - OAElectricPreheatWidth_in to UnitLength_in and down to
				// -OAElectricPreheatLength_in. The y = 0 zone then wraps around it.
				double x1 = UnitLength_in - OAElectricPreheatWidth_in;
				rightDrawPoints.Add(new(x1, 0));
				double y1 = -OAElectricPreheatLength_in;
				rightDrawPoints.Add(new(x1, y1));
				rightDrawPoints.Add(new(UnitLength_in, y1));
				//right
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//torit fixed plate and electric preheat (side by side)
			else if (IsRq && HasFixedPlate && HasOaPreheat)
			{
				//front
				//left
				frontDrawPoints.Add(new(0, BaseWidth_in));
				// Over the same x range, the preheat here rises above y = BaseWidth_in instead.
				double x1 = UnitLength_in - OAElectricPreheatWidth_in;
				//top
				frontDrawPoints.Add(new(x1, BaseWidth_in));
				//right
				double y1 = BaseWidth_in + OAElectricPreheatLength_in;
				frontDrawPoints.Add(new(x1, y1));
				frontDrawPoints.Add(new(UnitLength_in, y1));
				//bottom
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//back
				backDrawPoints.Add(new(UnitLength_in, 0));
				//top
				y1 = 11.66 - 6.61;
				// The fixed step runs from y 5.05 (11.66 - 6.61) to 31.66 (after adding 26.61) and
				// reaches 18.15 past the unit end, whatever the section properties are.
				backDrawPoints.Add(new(UnitLength_in, y1));
				double x2 = UnitLength_in + 18.15;
				backDrawPoints.Add(new(x2, y1));
				y1 += 26.61;
				backDrawPoints.Add(new(x2, y1));
				backDrawPoints.Add(new(UnitLength_in, y1));
				//bottom
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//torit fixed plate (side by side)
			else if (IsRq && HasFixedPlate)
			{
				//front
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//back
				//right
				backDrawPoints.Add(new(UnitLength_in, 0));
				//top
				double y1 = 11.66 - 6.61;
				backDrawPoints.Add(new(UnitLength_in, y1));
				double x2 = UnitLength_in + 18.15;
				backDrawPoints.Add(new(x2, y1));
				y1 += 26.61;
				backDrawPoints.Add(new(x2, y1));
				backDrawPoints.Add(new(UnitLength_in, y1));
				//bottom
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//torit electric preheat and external exhaust (T shape)
			else if (IsRq && HasOaPreheatAndExternalEaFan)
			{
				//front
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//back
				//right
				//bottom
				double ox = UnitLength_in + OAElectricPreheatLength_in;
				backDrawPoints.Add(new(ox, 0));
				backDrawPoints.Add(new(ox, OAElectricPreheatWidth_in));
				//left
				ox -= OAElectricPreheatLength_in - 13.45;
				backDrawPoints.Add(new(ox, OAElectricPreheatWidth_in));
				backDrawPoints.Add(new(ox, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//torit electric preheat
			else if (IsRq && HasOaPreheat)
			{
				//back
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//torit internal
				//back
				backDrawPoints.Add(new(UnitLength_in + OAElectricPreheatLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in + OAElectricPreheatLength_in, OAElectricPreheatWidth_in));
				backDrawPoints.Add(new(UnitLength_in, OAElectricPreheatWidth_in));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//torit external exhaust (mirrored to filter grouping)
			else if (IsRq && HasExternalEaFan)
			{
				//back
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//torit internal
				//back
				backDrawPoints.Add(new(UnitLength_in, 0));
				// This protrusion is fixed: 13.45 deep between y 22.12 and 41.1, independent of
				// the exhaust fan properties.
				backDrawPoints.Add(new(UnitLength_in, 22.12));
				backDrawPoints.Add(new(UnitLength_in + 13.45, 22.12));
				backDrawPoints.Add(new(UnitLength_in + 13.45, 41.1));
				backDrawPoints.Add(new(UnitLength_in, 41.1));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//rooftop curb mounted with incline
			else if ((hasRncCurb && !IsRncHorizontal && !HasAcCondenser))
			{
				//back
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				//bottom
				backDrawPoints.Add(new(UnitLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//rooftop curb mounted with incline - cond cliffs
			//or
			//end return controls
			else if ((hasRncCurb && !IsRncHorizontal) || (IsRncHorizontal && !HasOaPreheat && !HasExternalEaFan))
			{
				//back
				if ((HasAcCondenser && (Top.CondenserSectionSize is Point2D condenserSection)))
				{
					// A position above 0.5 means the condenser starts away from x = 0, so the
					// outline follows the unit edge first and then steps up around the condenser.
					// Otherwise it begins at the condenser top at x = 0.
					if (CondenserSectionPosition_in > 0.5)
					{
						frontDrawPoints.Add(new(0, BaseWidth_in));
						frontDrawPoints.Add(new(CondenserSectionPosition_in, BaseWidth_in));
						frontDrawPoints.Add(new(CondenserSectionPosition_in, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(CondenserSectionPosition_in + condenserSection.X, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(CondenserSectionPosition_in + condenserSection.X, BaseWidth_in));
					}
					else
					{
						frontDrawPoints.Add(new(0, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(condenserSection.X, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(condenserSection.X, BaseWidth_in));
					}
					// The step back down to (UnitLength_in, W) is added only when the condenser
					// ends more than 2 short of UnitLength_in. e.g. length 200, position 0,
					// condenser 120 gives 80, so the point is added; a condenser ending at 199
					// gives 1, so it is not.
					if (System.Math.Abs((UnitLength_in - (CondenserSectionPosition_in + condenserSection.X))) > 2)
					{
						frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
					}
				}
				else
				{
					frontDrawPoints.Add(new(0, BaseWidth_in));
					frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				}

				//end return
				backDrawPoints.Add(new(UnitLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//end return control side with electric preheat (not external exhaust)
			else if (IsRncHorizontalEndReturn && HasOaPreheat && !HasExternalEaFan)
			{
				//back
				if ((HasAcCondenser && (Top.CondenserSectionSize is Point2D condenserSection)))
				{
					// The condenser outline is built exactly as in the previous branch; only the
					// conditions that reach it differ.
					if (CondenserSectionPosition_in > 0.5)
					{
						frontDrawPoints.Add(new(0, BaseWidth_in));
						frontDrawPoints.Add(new(CondenserSectionPosition_in, BaseWidth_in));
						frontDrawPoints.Add(new(CondenserSectionPosition_in, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(CondenserSectionPosition_in + condenserSection.X, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(CondenserSectionPosition_in + condenserSection.X, BaseWidth_in));
					}
					else
					{
						frontDrawPoints.Add(new(0, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(condenserSection.X, BaseWidth_in + condenserSection.Y));
						frontDrawPoints.Add(new(condenserSection.X, BaseWidth_in));
					}
					if (System.Math.Abs((UnitLength_in - (CondenserSectionPosition_in + condenserSection.X))) > 2)
					{
						frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
					}
				}
				else
				{
					frontDrawPoints.Add(new(0, BaseWidth_in));
					frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				}

				//end return
				backDrawPoints.Add(new(UnitLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}
			//default unit
			else
			{
				//front
				frontDrawPoints.Add(new(0, BaseWidth_in));
				frontDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//back
				backDrawPoints.Add(new(UnitLength_in, 0));
				backDrawPoints.Add(new(UnitLength_in, BaseWidth_in));
				//right
				rightDrawPoints.Add(new(0, 0));
				rightDrawPoints.Add(new(UnitLength_in, 0));
			}

			// All four keys are always added because AddClearances indexes them unchecked. Front
			// holds the fixed x = 0 edge, Left the y = BaseWidth_in outline, Back the x =
			// UnitLength_in outline and Right the y = 0 outline, matching how AddClearances
			// extends each one.
			Dictionary<UnitSide, List<Point2D>> sides = new Dictionary<UnitSide, List<Point2D>>();
			sides.Add(UnitSide.Front, [new(0, 0), new(0, BaseWidth_in)]);
			sides.Add(UnitSide.Left, frontDrawPoints);
			sides.Add(UnitSide.Back, backDrawPoints);
			sides.Add(UnitSide.Right, rightDrawPoints);

			return sides;
		}
	}
}
