/*
 * Places vertical support rails, in inches, along the side view of a curb unit and around its
 * openings. The constructor derives the rail height and the usable bounds from the package's unit
 * size, then collects the side-view openings. AddInitialRails puts a rail on each side of every
 * air opening and adds two undrawn end rails. AddSupportRails then fills each gap wider than
 * UnsupportedMax_in with one centered rail or an evenly spaced group that tries to avoid non-air
 * openings. Only X positions are chosen; every rail's Y is the bounds' center.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Drawing;

internal class CurbManualDrawingHelper
{
	internal Platform.Drawing.Model.DrawingPackage Package;

	internal readonly double RailWidthFull_in = 2.0;
	internal double RailWidthHalf_in => RailWidthFull_in * 0.50;

	internal readonly double RailSideViewVOffset_in = -80.0; // adjusted so that stagger rails will not appear inside Side view
	internal readonly double RailHeight_in;

	internal readonly double HDimension1Offset_in;
	internal double HDimension2Offset_in => HDimension1Offset_in * 2.5;
	internal double HDimension3Offset_in => HDimension1Offset_in * 4.0;

	internal readonly double VDimension1Offset_in;
	internal double VDimension2Offset_in => VDimension1Offset_in * 2.0;
	internal double VDimension3Offset_in => VDimension1Offset_in * 3.0;

	internal readonly double HClearance_in = 1.5;
	internal readonly double VClearance_in = 4.0;

	internal Bounds2D Bounds_in;

	internal readonly int SpacingMin_in = 36;
	internal readonly int SpacingMax_in = 72;
	/// <summary>
	/// 72 × 0.875 = 63 in; a gap must be wider than this to get extra rails.
	/// </summary>
	internal double UnsupportedMax_in => SpacingMax_in * 0.875;

	internal List<DrawingBlockCurbOpening> Openings = new();
	internal List<CurbDrawingRail> Rails = new();

	public CurbManualDrawingHelper(Platform.Drawing.Model.DrawingPackage package, double hDimOffset, double vDimOffset)
	{
		Package = package;

		// For UnitWidth 48: 48 − 8 − 4 = 36, leaving a clearance plus a rail width at the top and
		// at the bottom.
		RailHeight_in = Package.UnitWidth - VClearance_in * 2.0 - RailWidthFull_in * 2.0;

		HDimension1Offset_in = hDimOffset;
		VDimension1Offset_in = vDimOffset;

		// The bounds sit one clearance plus one rail width inside each edge, e.g. X from 3.5 to
		// UnitLength − 3.5.
		Bounds_in = new Bounds2D(
			new Point2D(HClearance_in + RailWidthFull_in, VClearance_in + RailWidthFull_in),
			new Point2D(Package.UnitLength - HClearance_in - RailWidthFull_in, Package.UnitWidth - VClearance_in - RailWidthFull_in));

		AddOpenings();

	}

	internal void Sort()
	{
		Openings.Sort((r0, r1) => r0.Center_in.X.CompareTo(r1.Center_in.X));
		Rails.Sort((r0, r1) => r0.Center_in.X.CompareTo(r1.Center_in.X));
	}

	/// <summary>
	/// Returns the gaps wider than max_in as X-only bounds. With no air opening, the whole
	/// Bounds_in is a single gap. The first gap ends two rail widths before the first air opening.
	/// Later gaps start at the previous opening's right corner. The last gap runs from two rail
	/// widths past the last air opening to Rails.Last(), which is the right end rail after
	/// AddInitialRails or Sort.
	/// </summary>
	internal List<Bounds2D> FindUnsupportedRegions(double max_in)
	{
		List<Bounds2D> unsupported = new();
		var openarea = Openings.Where(o => o.IsAirOpening);
		if (!openarea.Any())
		{
			unsupported.Add(new Bounds2D(Bounds_in));
			return unsupported;
		}

		Point2D p0 = new(HClearance_in + RailWidthFull_in, 0.0), p1;

		foreach (var opening in openarea)
		{
			p0 = new Point2D(p0.X, 0.0);
			p1 = new Point2D(opening.Corner1_in.X - RailWidthFull_in * 2.0, 0.0);
			if (p1.X - p0.X > max_in)
			{
				unsupported.Add(new Bounds2D(p0, p1));
			}
			p0 = new Point2D(opening.Corner2_in.X, 0.0);
		}

		p0 = new Point2D(openarea.Last().Corner2_in.X + RailWidthFull_in * 2.0, 0.0);
		p1 = new Point2D(Rails.Last().Corner1_in.X, 0.0);
		if (p1.X - p0.X > max_in)
		{
			unsupported.Add(new Bounds2D(p0, p1));
		}

		return unsupported;
	}

	internal void AddInitialRails(double length_in)
	{
		// Initial rails must stay 8 in inside the end rails: for length 120, X runs from 11.5 to
		// 108.5. cornerY holds the right X limit.
		double cornerX = HClearance_in + RailWidthFull_in + 8.0;
		double cornerY = length_in - HClearance_in - RailWidthFull_in - 8.0;
		Bounds2D bounds = new(new(cornerX, 0.0), new(cornerY, 0.0));

		foreach (var opening in Openings)
		{
			if (opening.IsAirOpening)
			{
				// Each flanking rail is centered half a rail width outside Corner1 or Corner2, so
				// its face meets the opening edge.
				var point = new Point2D(opening.Corner1_in.X - RailWidthHalf_in, Bounds_in.Center.Y);
				var rail = new CurbDrawingRail(RailWidthFull_in, RailHeight_in, point, false, true);
				if (rail.IsContainedWithin(bounds, true))
				{
					Rails.Add(rail);
				}
				point = new Point2D(opening.Corner2_in.X + RailWidthHalf_in, Bounds_in.Center.Y);
				rail = new CurbDrawingRail(RailWidthFull_in, RailHeight_in, point, true, true);
				if (rail.IsContainedWithin(bounds, true))
				{
					Rails.Add(rail);
				}
			}
		}

		AddEndRails(length_in);
	}

	internal void AddEndRails(double length_in)
	{
		// The end rails are centered 2.5 in from each end; they count when gaps are measured but
		// are not drawn.
		Point2D point = new(HClearance_in + RailWidthHalf_in, Bounds_in.Center.Y);
		CurbDrawingRail rail = new(RailWidthFull_in, RailHeight_in, point, false, false) { Draw = false };
		Rails.Add(rail);

		point = new(length_in - HClearance_in - RailWidthHalf_in, Bounds_in.Center.Y);
		rail = new(RailWidthFull_in, RailHeight_in, point, true, false) { Draw = false };
		Rails.Add(rail);
	}

	internal void AddSupportRails()
	{
		foreach (Bounds2D bounds in FindUnsupportedRegions(UnsupportedMax_in))
		{
			// Gaps under 108 in (1.5 × 72) get one centered rail, and wider gaps get a spaced
			// group. Only gaps over 63 in reach this point, so every region gets rails.
			if (bounds.Delta.X < SpacingMax_in * 1.5)
			{
				AddCenterRail(bounds);
			}
			else if (bounds.Delta.X > SpacingMax_in)
			{
				AddManyRails(bounds);
			}
		}
	}

	internal void AddCenterRail(Bounds2D region)
	{
		var x = Math.Round(region.Center.X, 0);
		var point0 = new Point2D(x - RailWidthHalf_in, 0.0);
		var point1 = new Point2D(x + RailWidthHalf_in, 0.0);
		x += FindRailShift(region, new(point0, point1));
		Point2D point = new(x, Bounds_in.Center.Y);
		Rails.Add(new(RailWidthFull_in, RailHeight_in, point, false, false));
	}

	internal void AddManyRails(Bounds2D region)
	{
		List<RailGroupResult> list = new();
		List<DrawingBlockCurbOpening> overlaps = Openings.Where(o => o.IsAirOpening == false
			&& o.Center_in.X >= region.Corner1.X
			&& o.Center_in.X <= region.Corner2.X)
			.ToList();

		int spacingA = 48;
		RailGroupResult result;

		if (overlaps.Count == 0)
		{
			result = FindRailGroup(region, overlaps, spacingA);
			AddRails(Math.Round(result.XPos_in, 0), result.Spacing_in, result.Count);
		}
		else
		{
			// Tries spacings from 48 up to 72, then from 47 down to 37 (the strict test excludes
			// 36). It takes the first layout with no collisions.
			for (int spacing = spacingA; spacing <= SpacingMax_in; spacing++)
			{
				result = FindRailGroup(region, overlaps, spacing);
				if (result.Collisions == 0)
				{
					AddRails(Math.Round(result.XPos_in, 0), result.Spacing_in, result.Count);
					return;
				}
				else
				{
					list.Add(result);
				}
			}

			for (int spacing = spacingA - 1; spacing > SpacingMin_in; spacing--)
			{
				result = FindRailGroup(region, overlaps, spacing);
				if (result.Collisions == 0)
				{
					AddRails(Math.Round(result.XPos_in, 0), result.Spacing_in, result.Count);
					return;
				}
				else
				{
					list.Add(result);
				}
			}

			// if all else fails

			list.Sort();
			// When every spacing collides, the layout that sorts first under RailGroupResult's
			// ordering is used unchanged.
			result = list.First();
			AddRails(Math.Round(result.XPos_in, 0), result.Spacing_in, result.Count);
		}
	}

	internal RailGroupResult FindRailGroup(Bounds2D region, List<DrawingBlockCurbOpening> openings, int spacing_in)
	{
		// For a 200-in region at 48-in spacing: n = 4 − 1 = 3, which spans 96 and leaves 104 ≥
		// 100, so n becomes 4 with a span of 144.
		int n = (int)(region.Delta.X / spacing_in) - 1;
		double rails_in = (n - 1) * spacing_in;
		if (region.Delta.X - rails_in >= 100.0)
		{
			n++;
			rails_in = (n - 1) * spacing_in;
		}

		// This is the first rail's X, with equal margins on both sides: (200 − 144) / 2 = 28 in
		// from Corner1.
		var center_in = region.Corner1.X + (region.Delta.X - rails_in) / 2.0;
		List<Bounds2D> bounds = CreateRailLocations(region, n, rails_in, spacing_in);

		RailGroupResult result = new(bounds, spacing_in, center_in);
		foreach (var opening in openings)
		{
			foreach (var bound in bounds)
			{
				// For each rail that overlaps an opening, this records the move that clears the
				// opening by 2 in: a negative move when the opening lies to the right, a positive
				// one otherwise.
				if (opening.Intersects(bound, true))
				{
					if (opening.Center_in.X - bound.Center.X > 0.0)
					{
						result.ShiftsLeft.Add(opening.Corner1_in.X - bound.Corner2.X - 2.0);
					}
					else
					{
						result.ShiftsRight.Add(opening.Corner2_in.X - bound.Corner1.X + 2.0);
					}
				}
			}
		}

		return result;
	}

	internal double FindRailShift(Bounds2D region, Bounds2D rail)
	{
		// Uses the first non-air opening strictly inside the region that overlaps the rail.
		// Example: a rail at 49–51 and an opening at 50–60 give 50 − 51 − 2 = −3, which moves the
		// rail to 46–48. Returns 0 when nothing overlaps.
		foreach (var opening in Openings.Where(o => o.IsAirOpening == false
			&& o.Center_in.X > region.Corner1.X
			&& o.Center_in.X < region.Corner2.X))
		{
			if (opening.Intersects(rail, true))
			{
				if (opening.Center_in.X - rail.Center.X > 0.0)
				{
					return opening.Corner1_in.X - rail.Corner2.X - 2.0;
				}
				else
				{
					return opening.Corner2_in.X - rail.Corner1.X + 2.0;
				}
			}
		}

		return 0.0;
	}

	internal List<Bounds2D> CreateRailLocations(Bounds2D region, double nRails, double widthRailGroup_in, double spacing_in)
	{
		var x = Math.Round(region.Corner1.X + (region.Delta.X - widthRailGroup_in) / 2.0, 0);
		List<Bounds2D> locations = new();
		for (int n = 0; n < nRails; n++)
		{
			// Even-indexed rails are offset one rail width to the right and odd ones are not.
			// Example: with a start of 30, rail 0 spans 31–33 and rail 1, at spacing 48, spans
			// 77–79.
			var xadj = n % 2 == 1 ? 0.0 : RailWidthFull_in;
			locations.Add(new Bounds2D(
				new Point2D(x - RailWidthHalf_in + xadj, 0.0),
				new Point2D(x + RailWidthHalf_in + xadj, 0.0)));
			x += spacing_in;
		}
		return locations;
	}

	internal void AddRails(double xCenterFirst_in, double spacing_in, int count)
	{
		for (int i = 0; i < count; i++)
		{
			AddRail(xCenterFirst_in, i % 2 == 1);
			xCenterFirst_in += spacing_in;
		}
	}

	internal void AddRail(double xCenter_in, bool left)
	{
		var point = new Point2D(xCenter_in, Bounds_in.Center.Y);
		Rails.Add(new(RailWidthFull_in, RailHeight_in, point, left, false));
	}

	internal void AddOpenings()
	{
		DrawingBlocks blocks = Package.DrawingBlocks;
		var offset = 2.0; // amount that outer openings should be offset, otherwise the drawing package is pretty but the openings are too close to the edge of glass which we don't want
		// Only blocks with an Opening1Center are used, and of those only the openings in the YZ
		// plane are kept.
		foreach (var block in blocks.Where(b => !string.IsNullOrWhiteSpace(b.Opening1Center)))
		{
			var opening = new DrawingBlockCurbOpening(block);

			if (opening.Plane == Platform.Domain.Planes3D.YZ) // a.k.a. Views.SideView
			{
				Openings.Add(opening);
				if (opening.IsAirOpening)
				{
					// Air openings grow 2 in on every side, clamped to Bounds_in, and their size
					// and center are recomputed. The opening is already in Openings, so these
					// edits apply to that entry.
					opening.Corner1_in.X = Math.Max(opening.Corner1_in.X - offset, Bounds_in.Corner1.X);
					opening.Corner1_in.Y = Math.Max(opening.Corner1_in.Y - offset, Bounds_in.Corner1.Y);
					opening.Corner2_in.X = Math.Min(opening.Corner2_in.X + offset, Bounds_in.Corner2.X);
					opening.Corner2_in.Y = Math.Min(opening.Corner2_in.Y + offset, Bounds_in.Corner2.Y);
					opening.Width_in = opening.Corner1_in.GetXDistance(opening.Corner2_in);
					opening.Height_in = opening.Corner1_in.GetYDistance(opening.Corner2_in);
					opening.Center_in = opening.Corner1_in.GetMidpoint(opening.Corner2_in);
					// so many weeks changing rail height lengths, only to discover this day that we should just be centering the last opening with the unit
					if (RailHeight_in != opening.Height_in && RailHeight_in - opening.Height_in < 4.0)
					{
						// The height snaps to RailHeight_in when RailHeight_in − height is nonzero
						// and under 4. For example, with a rail height of 36 and an opening height
						// of 33, the corners become center ± 18.
						opening.Height_in = RailHeight_in;
						opening.Corner1_in.Y = opening.Center_in.Y - (RailHeight_in / 2.0);
						opening.Corner2_in.Y = opening.Center_in.Y + (RailHeight_in / 2.0);
					}
					// When the right edge is within 2 in of the right bound, it is moved onto the
					// bound, and the width and center follow.
					if (Bounds_in.Corner2.X - opening.Corner2_in.X < 2.0)
					{
						opening.Corner2_in.X = Bounds_in.Corner2.X;
						opening.Width_in = opening.Corner1_in.GetXDistance(opening.Corner2_in);
						opening.Center_in = opening.Corner1_in.GetMidpoint(opening.Corner2_in);
					}
				}
			}
		}
	}
}
