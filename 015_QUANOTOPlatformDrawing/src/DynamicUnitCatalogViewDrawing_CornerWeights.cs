/*
 * Draws the unit block with four corner weight labels, a centre-of-gravity symbol dimensioned from
 * the origin, a weight summary in the title block, side labels, and optional debug text. The
 * constructor records a fixed condenser width for RNA, RNB or RNC units with HasAcCondenser, which
 * AddSideLabels reads to lift the top label above it. CreateDrawings sizes the view from the
 * master block, inserts the block, then adds the annotations in a fixed order. The corner weights
 * and CG are skipped when Weights reports no valid corner weights.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;
using WW.Cad.Model.Entities;
using C = QUANOTO.Platform.Constants;

namespace QUANOTO.Platform.Drawing
{
	/// <summary>
	/// data class for dynamic unit catalog view Cg drawing
	/// </summary>
	internal sealed class DynamicUnitCatalogViewDrawing_CornerWeights : DynamicUnitCatalogViewDrawing
	{
		/// <summary>
		/// top block that contains drawn objects
		/// </summary>
		private readonly DrawingBlock Top;

		internal DynamicUnitCatalogViewDrawing_CornerWeights(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao, UnitCatalogViewDrawingInfo info) : base(engine, package, dao, info, UnitCatalogViewType.CornerWeights)
		{
			LayoutTemplate.ModelPaperSpaceVerticalShift_in = 4.0;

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
				if ((RNA || RNB || RNC))
				{
					// RNC is tested first, then RNB, otherwise RNA. Each width is a fixed constant
					// minus BaseWidth_in, so BaseWidth_in plus the width equals that constant.
					// e.g. BaseWidth_in 60 on RNB gives Y 35.7636 and a top edge at 95.7636.
					if (RNC)
					{
						Top.CondenserSectionSize = new Point2D(BaseLength_in, 100.625 - BaseWidth_in);
					}
					else if (RNB)
					{
						Top.CondenserSectionSize = new Point2D(BaseLength_in, 95.7636 - BaseWidth_in);
					}
					else
					{
						Top.CondenserSectionSize = new Point2D(BaseLength_in, 79.3191 - BaseWidth_in);
					}
				}
			}

			Blocks.Add(Top);
			CheckBlocks();
		}

		/// <summary>
		/// Bounds come from the master block before Initialize. No annotation here changes
		/// BoundsBlocksElev, so the labels outside the outline are not included in it.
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
		/// The y range widens 0..UnitHeight_in to the master block's extent and rounds it to 3
		/// decimals; the x range stays 0..BaseLength_in.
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
		/// Elevation view. Block origin = elevation view placement point.
		/// </summary>
		protected override void AddDrawingBlocks()
		{
			Engine.AddBlockFromMaster(Top.Name);
		}

		private void AddAnnotations()
		{
			AddCornerWeights();
			AddCg();
			AddWeightInfo();
			AddSideLabels();
			AddDebugText();
		}

		private void AddCornerWeights()
		{
			if (!Weights.HasValidCornerWeights())
			{
				return;
			}

			Engine.SetActiveLayer(Engine.ModelLayerZero);

			double xOffset = 6;
			double weightTextHeight = 5.0;
			// The text shrinks to 3.5 for RQ or RNA and to 4.0 for RNB or RNC; any other unit
			// keeps 5.0.
			if (RQ || RNA)
			{
				weightTextHeight = 3.5;
			}
			else if (RNB || RNC)
			{
				weightTextHeight = 4.0;
			}

			//Adjust for preheat
			double x = BaseLength_in;
			// The far x edge moves out by the preheat length only when that length is positive, so
			// the labels clear the preheat.
			if (HasOaPreheat && OAElectricPreheatLength_in > 0)
			{
				x += OAElectricPreheatLength_in;
			}

			// Each label sits 6 outside its corner. Corners 1 and 2 are at x = 0, corners 3 and 4
			// at the far end. Alignment points each label away from the unit, e.g. corner 1,
			// right- and top-aligned at (-6, -6), sits below and left. :f0 rounds to whole pounds.
			Point3D p1 = new(-xOffset, -xOffset, 0);
			Point3D p2 = new(-xOffset, BaseWidth_in + xOffset, 0);
			Point3D p3 = new(x + xOffset, -xOffset, 0);
			Point3D p4 = new(x + xOffset, BaseWidth_in + xOffset, 0);

			TextHorizontalAlignment horizAlignment = TextHorizontalAlignment.Right;
			TextVerticalAlignment vertAlignment = TextVerticalAlignment.Top;

			Engine.DrawText($"{Weights.Corner1Weight:f0} lbs", p1, weightTextHeight, horizAlignment, vertAlignment);

			vertAlignment = TextVerticalAlignment.Baseline;
			Engine.DrawText($"{Weights.Corner2Weight:f0} lbs", p2, weightTextHeight, horizAlignment, vertAlignment);

			horizAlignment = TextHorizontalAlignment.Left;
			vertAlignment = TextVerticalAlignment.Top;
			Engine.DrawText($"{Weights.Corner3Weight:f0} lbs", p3, weightTextHeight, horizAlignment, vertAlignment);

			vertAlignment = TextVerticalAlignment.Baseline;
			Engine.DrawText($"{Weights.Corner4Weight:f0} lbs", p4, weightTextHeight, horizAlignment, vertAlignment);
		}

		/// <summary>
		/// add center of gravity circle
		/// </summary>
		private void AddCg()
		{
			if (!Weights.HasValidCornerWeights())
			{
				return;
			}

			double symbolRadius = 4.0;

			//Calculate end points of square and offsetting the CG symbol to unit being slightly off
			Point3D cg = new(Weights.Cg.X, Weights.Cg.Y, 0);
			// r·√2/2 puts each cross end on the circle at 45°; with r 4 it is about 2.83, so the
			// two lines are diameters forming an X.
			double offPoint = symbolRadius * System.Math.Sqrt(2) / 2;
			Point3D spf = new(cg.X - offPoint, cg.Y - offPoint, 0);
			Point3D spf2 = new(cg.X + offPoint, cg.Y + offPoint, 0);
			Point3D spf3 = new(cg.X - offPoint, cg.Y + offPoint, 0);
			Point3D spf4 = new(cg.X + offPoint, cg.Y - offPoint, 0);

			//Calculate circle on widths and dimension on Cg
			Engine.DrawCircle(cg, symbolRadius, 0xFF0000);
			Engine.DrawLine(spf, spf2, 0xFF0000, null);
			Engine.DrawLine(spf3, spf4, 0xFF0000, null);
			// The "CG" text ends 1.375 radii (5.5) left of the centre, clear of the circle.
			Engine.DrawText("CG", new Point3D(cg.X - symbolRadius * 1.375, cg.Y, 0), TextHeight_in, 0xFF0000, TextHorizontalAlignment.Right, TextVerticalAlignment.Middle);

			// The dimensions run from the origin along y = 0 to the CG x and along x = 0 to the CG
			// y.
			Point3D p0 = new(0, 0, 0);
			Point3D p1 = new(Weights.Cg.X, 0, 0);
			Engine.DrawLinearDimension(p0, p1, -15, false);
			p0 = new(0, 0, 0);
			p1 = new(0, Weights.Cg.Y, 0);
			Engine.DrawLinearDimension(p0, p1, -15, false);
		}

		private void AddWeightInfo()
		{
			double labelTextHeight = 0.08661417322834647;
			// y starts at the paper height less both margins and x at 0, and both are stepped
			// inward by one increment. The second text block is lowered by one text height plus
			// one increment.
			double y = LayoutTemplate.PaperSize_in.Height - LayoutTemplate.TopMargin_in - LayoutTemplate.BottomMargin_in;
			double x = 0;
			double yIncrement = 0.07874015748031496;
			y -= yIncrement;
			x += yIncrement;

			//UNIT - 2 X 4 - [175000 lbs]
			Point3D p1 = new(x, y, 0);

			DrawingEngine.DrawMText(Engine.TitleBlock, Fstr, p1, labelTextHeight, AttachmentPoint.TopLeft);

			//spacer for next title
			y -= labelTextHeight + yIncrement;

			//Weight Strings
			List<string> strs =
			[
				$"Shipping Weight: {Weights.ShippingWeight:f0} lbs %%p5%",
				$"Operating Weight: {Weights.OperatingWeight:f0} lbs %%p5%",
				$"Center of Gravity (X, Y): {Weights.Cg.X:f1} in, {Weights.Cg.Y:f1} in"
			];
			p1 = new(x, y, 0);
			DrawingEngine.DrawMText(Engine.TitleBlock, strs, p1, labelTextHeight, AttachmentPoint.TopLeft);
		}

		private void AddSideLabels()
		{
			double x1 = BaseLength_in * 0.5;

			// Labels sit a fixed gap outside each side, centred along it: 30 or 25 in y, and 35 or
			// 30 in x, with RND taking the larger value.
			double y0 = RND ? 30 : 25;
			//front - control
			double yF = BaseWidth_in + y0;
			// With a condenser the top label rises above it. It then drops 3, plus 8 more for RNA,
			// RNB or RNC with HasAcCondenser: W 80, condenser 20, non-RND gives 125 - 3 - 8 = 114.
			if ((Top.CondenserSectionSize is Point2D condenserSection))
			{
				yF = BaseWidth_in + condenserSection.Y + y0;
			}
			//rooftop curb mounted with incline - cond cliffs
			double condPlateShift = 0;
			if (HasAcCondenser)
			{
				if ((RNA || RNB || RNC))
				{
					condPlateShift = 8;
				}
			}
			//front - control
			TextHorizontalAlignment horizAlignment = TextHorizontalAlignment.Middle;
			TextVerticalAlignment vertAlignment = TextVerticalAlignment.Middle;
			string label = "LEFT";
			Engine.DrawText(label, new Point3D(x1, yF - 3 - condPlateShift, 0), TextHeight_in, horizAlignment, vertAlignment);

			//back - controls
			double yB = -y0;
			label = IsRncHorizontal ? "CONTROLS" : "RIGHT";
			Engine.DrawText(label, new Point3D(x1, yB - 3, 0), TextHeight_in, horizAlignment, vertAlignment);

			double y1 = BaseWidth_in / 2.0;

			double x0 = RND ? 35 : 30;
			//left - outside air
			double xO = BaseLength_in + x0;
			// RND units with preheat push OUTSIDE AIR a further 36 out.
			if (RND && HasOaPreheat)
			{
				xO += 36;
			}
			label = "OUTSIDE AIR";
			// The end labels are rotated -PI/2 and PI/2, so they run vertically and read in
			// opposite directions.
			Engine.DrawText(label, new Point3D(xO, y1, 0), TextHeight_in, horizAlignment, vertAlignment).Rotation = -System.Math.PI / 2;

			double xA = -x0;
			label = IsRncHorizontal ? "FRONT" : "CONTROLS";
			Engine.DrawText(label, new Point3D(xA, y1, 0), TextHeight_in, horizAlignment, vertAlignment).Rotation = System.Math.PI / 2;
		}

		private void AddDebugText()
		{
			// Runs only with the DebugText flag and a non-blank string. Empty lines are dropped,
			// and the text goes to paper space at the fixed point (2, 180).
			if (!DimensionTypes.HasFlag(DimensionTypes.DebugText) || string.IsNullOrWhiteSpace(Weights.DebugString))
			{
				return;
			}

			//debug note
			Point3D p = new(2, 180, 0);
			List<string> strs = ["Weight Debug:"];
			strs.AddRange(Weights.DebugString.Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries));
			Engine.DrawPaperSpaceMultilineText(strs, p, 1.2);
		}
	}
}
