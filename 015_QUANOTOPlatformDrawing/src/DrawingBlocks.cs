/*
 * Lays out the drawing blocks of one unit as a list, giving each block elevation and plan
 * coordinates plus unit-wide sizes and bounds. Initialize must run before anything else. It sorts
 * the blocks, takes out a trailing auxiliary block, marks the first, last and air handler blocks,
 * and negates lengths for left-hand units. It then places the blocks either in a row or stacked,
 * totals the unit dimensions, parks the auxiliary block beside the unit, and finally offsets the
 * plan view and builds the bounds. InitializeForDrawing or InitializeForSound then parse per-block
 * data, and the branches throughout are picked by the fs.Gen string.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Drawing
{
	/// <summary>
	/// Class containing collections of <see cref="DrawingBlock"/> for a given feature string.
	/// </summary>
	internal class DrawingBlocks : List<DrawingBlock>
	{
		#region Properties

		/// <summary>
		/// Set in PreInitialize to a block whose Location is 0, for the SB, H3 and V3 generations
		/// only; it stays null for other generations.
		/// </summary>
		internal DrawingBlock AirHandler { get; private set; }

		/// <summary>
		/// Generic path: the sum of |UnitLength_in| over IsAirTunnel blocks. V3/SB path:
		/// UnitHeight_in plus UnitLength_in of the blocks before the first Location 50 block.
		/// </summary>
		internal double AirTunnelLength_in { get; private set; }

		/// <summary>
		/// A clone of the trailing auxiliary block, held apart from the list, so loops over this
		/// collection never visit it.
		/// </summary>
		internal DrawingBlock AuxBlock { get; private set; }

		internal DrawingBlock DimensionOrigin { get; private set; }

		/// <summary>
		/// Set in PostInitialize as a rectangle from First's elevation placement, spanning
		/// UnitLength_in by UnitHeight_in.
		/// </summary>
		internal Bounds2D ElevBounds { get; private set; }

		internal DrawingBlock First { get; private set; }

		internal DrawingBlock Left { get; private set; }

		internal DrawingBlock Last { get; private set; }

		/// <summary>
		/// The block flagged IsLastAH. For SB it is the last block with Location below 50; for
		/// other generations it is Last.
		/// </summary>
		internal DrawingBlock LastAH { get; private set; }

		/// <summary>
		/// Counted only for generations other than SB, H3 and V3; GetUnitSplits sizes its result
		/// from this value.
		/// </summary>
		internal int NumberOfShippingSplits { get; private set; }

		/// <summary>
		/// Same origin rule as ElevBounds, but built from the plan placement and spanning
		/// UnitLength_in by UnitWidth_in.
		/// </summary>
		internal Bounds2D PlanBounds { get; private set; }

		internal DrawingBlock Right { get; private set; }

		internal double UnitHeight_in { get; private set; }

		internal double UnitLength_in { get; private set; }

		internal double UnitWidth_in { get; private set; }
		/// <summary>
		/// Set at the end of Initialize, including the sound-only path, so later Initialize calls
		/// return at once.
		/// </summary>
		internal bool Initialized { get; private set; }

		internal bool HasAuxBlock { get { return AuxBlock != null; } }

		/// <summary>
		/// Taken from the left-hand unit option; it drives mirroring, the Left/Right swap and the
		/// final X shift.
		/// </summary>
		internal bool HasMirroredBlocks { get; private set; }

		internal bool HasShiftedBlocks { get; private set; }

		internal bool HasShippingSplits { get { return NumberOfShippingSplits > 0; } }

		/// <summary>
		/// Set in PreInitialize for SB (any block with Location 1 to 49) and for V3 (last block's
		/// Location above 0).
		/// </summary>
		internal bool HasStackedBlocks { get; private set; }
		/// <summary>
		/// Only set for V3 and SB units.
		/// </summary>
		internal bool IsLShaped { get; private set; }

		#endregion Properties

		#region Constructors (2)

		/// <summary>
		/// Starts with room for eight blocks.
		/// </summary>
		internal DrawingBlocks() : base(8) { }

		/// <summary>
		/// Capacity is at least 2, so GetUnitSplits can pass Count / 2 even when that is 0 (for
		/// example, 1 / 2).
		/// </summary>
		internal DrawingBlocks(int capacity) : base(Math.Max(2, capacity)) { }

		#endregion Constructors (2)

		#region Methods

		#region Public Methods

		/// <summary>
		/// Reads ElevBounds or PlanBounds, so it needs a completed Initialize. The dimension's
		/// start point is compared against those bounds with the same argument 10. A vertical
		/// dimension becomes Left, Right or Middle by the sign of the result. A horizontal one
		/// becomes Top only for a positive result and Bottom otherwise, including zero.
		/// </summary>
		internal DimensionPosition GetDimensionPosition(Location.LinearDimension dimension)
		{
			Point3D p = new Point3D(dimension.Start_in);
			Bounds2D b = dimension.IsElev ? ElevBounds : PlanBounds;
			return dimension.IsVertical ?
				  b.CompareVerticalBounds(p, 10) < 0 ? DimensionPosition.Left
				: b.CompareVerticalBounds(p, 10) > 0 ? DimensionPosition.Right
				: DimensionPosition.Middle
				: b.CompareHorizontalBounds(p, 10) > 0 ? DimensionPosition.Top
				: DimensionPosition.Bottom;
		}

		/// <summary>
		/// Initializes the collection by sorting the blocks, calculating absolute positions, and setting flags within the 
		/// blocks.
		/// </summary>
		/// <param name="fs">The <see cref="FeatureString"/> this collection represents.</param>
		/// <param name="method">The method that was used to request the drawings</param>
		/// <remarks>This must be called before anything else, including parsing connections or openings.</remarks>
		internal void Initialize(FeatureString fs, DrawingMethod method)
		{
			// Layout mutates block placements and lengths, so running it twice would stack shifts;
			// the flag makes repeat calls no-ops.
			if (Initialized)
			{
				return;
			}
			// The emptiness check comes before the sound-only exit, so even sound-only requests
			// need at least one block.
			if (Count == 0)
			{
				throw new DataNullException(fs, "Could not locate any drawing blocks for " + fs.FullFeatureString);
			}
			// Sound-only requests skip all layout. First, Last, the bounds and the dimensions stay
			// unset.
			if (method == DrawingMethod.SoundOnly)
			{
				Initialized = true;
				return;
			}

			// Totals start at zero because later steps accumulate into them.
			UnitWidth_in = 0;
			UnitHeight_in = 0;
			UnitLength_in = 0;
			AirTunnelLength_in = 0;
			NumberOfShippingSplits = 0;
			HasMirroredBlocks = fs.UnitOptions.Has_LeftHandUnit;

			// PreInitialize sorts the list and sets First, Last, AirHandler and the flags that
			// every later step reads, so it must come first.
			PreInitialize(fs);

			// A lone shifted block has nothing to be shifted against, so its shifts are cleared
			// before InitializeForDrawing adds them.
			if (HasShiftedBlocks && Count == 1)
			{
				First.ElevShiftY_in = 0;
				First.PlanShiftY_in = 0;
			}
			// Dimensions are measured from the air handler for mirrored V3 units, from Last for
			// other mirrored units (Last is Left after mirroring), and otherwise from First.
			if (HasMirroredBlocks && fs.Gen == "V3")
			{
				DimensionOrigin = AirHandler;
			}
			else if (HasMirroredBlocks)
			{
				DimensionOrigin = Last;
			}
			else
			{
				DimensionOrigin = First;
			}

			// Mirroring negates lengths before placement, so the placement loops run leftward from
			// X = 0. PostInitialize later adds UnitLength_in to bring the unit back to positive X.
			if (HasMirroredBlocks) { MirrorBlocks(); }
			if (HasStackedBlocks) { PlaceBlocksStacked(fs); }
			else { PlaceBlocks(fs); }

			// Order matters here: totals need final placements, PlaceAuxBlock needs UnitLength_in,
			// and PostInitialize needs the totals for offsets and bounds.
			CalculateDimensions(fs);
			PlaceAuxBlock();
			PostInitialize(fs);
			Initialized = true;
		}
		/// <summary>
		/// Cuts the list at each IsShippingSplit block and leaves the split block itself out. For
		/// example, A, split, B, C with one counted split gives [A] and [B, C]. The array length
		/// comes from NumberOfShippingSplits, and the returned lists are not initialized.
		/// </summary>
		internal DrawingBlocks[] GetUnitSplits()
		{
			DrawingBlocks[] result = new DrawingBlocks[NumberOfShippingSplits + 1];
			int n = 0;
			result[n] = new DrawingBlocks(Count / 2);

			foreach (DrawingBlock block in this)
			{
				if (block.IsShippingSplit)
				{
					result[++n] = new DrawingBlocks(Count / 2);
				}
				else
				{
					result[n].Add(block);
				}
			}
			return result;
		}

		/// <summary>
		/// Runs after Initialize. In a mirrored unit, a block that cannot be mirrored keeps a
		/// positive length, so its origin moves left by its length to cover the same span as a
		/// negated block. The Y shifts are added here, so each call adds them again.
		/// </summary>
		internal void InitializeForDrawing()
		{
			foreach (DrawingBlock block in this)
			{
				if (HasMirroredBlocks && !block.CanBeMirrored)
				{
					block.ElevPlacement.X -= block.Length_in;
					block.PlanPlacement.X -= block.Length_in;
				}
				block.ElevPlacement.Y += block.ElevShiftY_in;
				block.PlanPlacement.Y += block.PlanShiftY_in;
				// Gives each block fresh, empty dimension location sets before ParseLocations
				// fills them. The two flags follow the E/P and H/V letters of the property names.
				block.DimensionLocationsEH = new LinearDimensionLocations(4, false, false);
				block.DimensionLocationsEV = new LinearDimensionLocations(4, false, true);
				block.DimensionLocationsPH = new LinearDimensionLocations(4, true, false);
				block.DimensionLocationsPV = new LinearDimensionLocations(4, true, true);
				block.ParseLocations();
				block.ParseOpenings(true);
			}
		}

		/// <summary>
		/// The sound path only needs openings, parsed with the drawing flag false.
		/// </summary>
		internal void InitializeForSound()
		{
			foreach (DrawingBlock block in this)
			{
				block.ParseOpenings(false);
			}
		}
		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// The generation test is a substring check on "V3;SB", so any substring of that text also
		/// takes the V3/SB path. Generic totals are the widest width, the highest top and the sum
		/// of absolute unit lengths. For example, unit lengths 40 and -30 give 70.
		/// </summary>
		private void CalculateDimensions(FeatureString fs)
		{
			if ("V3;SB".Contains(fs.Gen))
			{
				CalculateDimensions_V3SB(fs);
				return;
			}

			UnitWidth_in = 0;
			UnitHeight_in = 0;
			UnitLength_in = 0;

			foreach (DrawingBlock block in this)
			{
				UnitWidth_in = Math.Max(UnitWidth_in, block.Width_in);
				UnitHeight_in = Math.Max(UnitHeight_in, block.ElevPlacement.Y + block.Height_in);
				UnitLength_in += Math.Abs(block.UnitLength_in);
				if (block.IsAirTunnel)
				{
					AirTunnelLength_in += Math.Abs(block.UnitLength_in);
				}
			}
		}

		private void CalculateDimensions_V3SB(FeatureString fs)
		{
			UnitWidth_in = 0;
			UnitHeight_in = 0;
			UnitLength_in = 0;

			int k = 0;
			while (k < Count)
			{
				DrawingBlock block = this[k];
				if (block.Location == 50)
				{
					break;
				}
				UnitWidth_in = Math.Max(UnitWidth_in, block.Width_in);
				UnitHeight_in = Math.Max(UnitHeight_in, block.ElevPlacement.Y + block.UnitHeight_in);
				if (block.Location <= 0)
				{
					UnitLength_in += Math.Abs(block.UnitLength_in);
				}
				else
				{
					UnitLength_in = Math.Max(UnitLength_in, Math.Abs(block.ElevPlacement.X + block.UnitLength_in));
				}
				k++;
			}
			// The air tunnel figure is fixed before any Location 50 block can enlarge the totals.
			AirTunnelLength_in = UnitHeight_in + UnitLength_in;
			if (fs.Gen == "V3")
			{
				return;
			}
			// For SB only, the loop continues from where the first loop stopped, and Location 50
			// blocks can widen all three totals.
			while (k < Count)
			{
				DrawingBlock block = this[k];
				if (block.Location == 50)
				{
					UnitWidth_in = Math.Max(UnitWidth_in, block.Width_in);
					UnitHeight_in = Math.Max(UnitHeight_in, block.ElevPlacement.Y + block.UnitHeight_in);
					UnitLength_in = Math.Max(UnitLength_in, Math.Abs(block.ElevPlacement.X + block.UnitLength_in));
				}
				k++;
			}
		}

		/// <summary>
		/// When stacking is present, plan view keeps only the blocks sharing the Location of the
		/// last block with Location 1 to 49. Every other block with Location 0 to 49 is hidden in
		/// plan. Blocks with negative Location or Location 50 and above stay visible.
		/// </summary>
		private void HideStackedBlocks()
		{
			DrawingBlock lastStacked = this.LastOrDefault(b => b.Location > 0 && b.Location < 50);
			if (lastStacked == null)
			{
				return;
			}
			if (HasStackedBlocks)
			{
				foreach (DrawingBlock block in this)
				{
					if (block.Location != lastStacked.Location && block.Location >= 0 && block.Location < 50)
					{
						block.IsDrawnPlanView = false;
					}
				}
			}
		}

		/// <summary>
		/// Negates the length of every mirrorable block. In stacked units, the inlet flange is
		/// negated only for Location 0 or below and the outlet flange only for Location below 0.
		/// This keeps the air handler's outlet flange positive, since PlaceBlocksStacked subtracts
		/// it from the Y position.
		/// </summary>
		private void MirrorBlocks()
		{
			foreach (DrawingBlock block in this)
			{
				if (block.CanBeMirrored)
				{
					block.IsMirrored = true;
					block.Length_in = -block.Length_in;
					if (!HasStackedBlocks || block.Location <= 0)
					{
						block.InletFlangeLength_in = -block.InletFlangeLength_in;
					}
					if (!HasStackedBlocks || block.Location < 0)
					{
						block.OutletFlangeLength_in = -block.OutletFlangeLength_in;
					}
				}
			}
		}

		/// <summary>
		/// The auxiliary block sits 40 past the unit length at First's Y. PostInitialize copies the
		/// plan Y again after First receives its plan offset.
		/// </summary>
		private void PlaceAuxBlock()
		{
			if (AuxBlock != null)
			{
				double xShift = UnitLength_in + 40d;
				AuxBlock.ElevPlacement.X = xShift;
				AuxBlock.ElevPlacement.Y = First.ElevPlacement.Y;
				AuxBlock.PlanPlacement.X = xShift;
				AuxBlock.PlanPlacement.Y = First.PlanPlacement.Y;
			}
		}

		/// <summary>
		/// Blocks go left to right, and each inlet flange overlaps the previous block whenever the
		/// running X is nonzero. Example for H3: A has length 50 and outlet flange 2, B has length
		/// 40 and inlet flange 3. A goes at 0; X becomes 50 - 2 = 48; B goes at 48 - 3 = 45. Unit
		/// lengths are A = 48 and B = 37. Outside H3, only blocks with negative Location subtract
		/// their outlet flange.
		/// </summary>
		private void PlaceBlocks(FeatureString fs)
		{
			bool isHorizontal = fs.Gen == "H3";
			double elevX = 0;
			foreach (DrawingBlock block in this)
			{
				double inlet = block.IsFirst ? 0d : block.InletFlangeLength_in;
				elevX -= elevX == 0d ? 0d : block.InletFlangeLength_in;
				block.ElevPlacement.X = elevX;
				block.ElevPlacement.Y = 0;
				block.PlanPlacement.X = elevX;
				block.PlanPlacement.Y = 0;
				elevX += block.Length_in;
				block.UnitLength_in = block.Length_in - inlet;
				block.UnitHeight_in = block.Height_in;
				if (!block.IsLast & isHorizontal) { block.UnitLength_in -= block.OutletFlangeLength_in; }
				if (block.Location < 0 | isHorizontal) { elevX -= block.OutletFlangeLength_in; }
			}
		}

		/// <summary>
		/// Blocks with negative Location run along X, with flanges overlapping. The Location 0
		/// block sits at the running X and raises Y by its height minus its outlet flange (for
		/// example, 60 - 2 puts the next level at 58). Blocks with Location 1 to 49 stack at the
		/// same X, and all plan Y values are 0.
		/// </summary>
		private void PlaceBlocksStacked(FeatureString fs)
		{
			HideStackedBlocks();
			double elevX = 0;
			double elevY = 0;
			DrawingBlock airHandler = null;
			foreach (DrawingBlock block in this)
			{
				if (block.Location < 0)
				{
					double inlet = block.IsFirst ? 0d : block.InletFlangeLength_in;
					block.ElevPlacement.X = elevX - inlet;
					block.ElevPlacement.Y = elevY;
					block.PlanPlacement.X = block.ElevPlacement.X;
					block.PlanPlacement.Y = 0;
					elevX += block.Length_in - inlet;
					elevX -= block.OutletFlangeLength_in;
					block.UnitLength_in = block.Length_in - inlet;
					block.UnitHeight_in = block.Height_in;
				}
				else if (block.Location == 0)
				{
					double inlet = block.IsFirst ? 0d : block.InletFlangeLength_in;
					block.ElevPlacement.X = elevX - inlet;
					block.ElevPlacement.Y = elevY;
					block.PlanPlacement.X = block.ElevPlacement.X;
					block.PlanPlacement.Y = 0;
					elevY += block.Height_in;
					elevY -= block.OutletFlangeLength_in;
					airHandler = block;
					if (block.IsFirst)
					{
						elevX += block.InletFlangeLength_in;
					}
					block.UnitLength_in = block.Length_in;
					block.UnitHeight_in = block.Height_in;
					if (!block.IsFirst) { block.UnitLength_in -= block.InletFlangeLength_in; }
					if (!block.IsLastAH) { block.UnitHeight_in -= block.OutletFlangeLength_in; }
				}
				else if (block.Location < 50)
				{
					block.ElevPlacement.X = elevX;
					block.ElevPlacement.Y = elevY;
					block.PlanPlacement.X = elevX;
					block.PlanPlacement.Y = 0;
					elevY += block.Height_in;
					elevY -= block.OutletFlangeLength_in;
					block.UnitLength_in = block.Length_in;
					block.UnitHeight_in = block.Height_in;
					if (!block.IsLastAH) { block.UnitHeight_in -= block.OutletFlangeLength_in; }
				}
			}
			// V3 units place no Location 50 blocks.
			if (fs.Gen == "V3")
			{
				return;
			}
			// Location 50 blocks start at the air handler's right edge, or at the running X when
			// there is no air handler, and go at Y 0 in a row.
			if (airHandler != null)
			{
				elevX = airHandler.ElevPlacement.X + airHandler.Length_in;
			}
			elevY = 0;
			foreach (DrawingBlock block in this)
			{
				if (block.Location == 50)
				{
					block.ElevPlacement.X = elevX;
					block.ElevPlacement.Y = elevY;
					block.PlanPlacement.X = elevX;
					block.PlanPlacement.Y = 0;
					elevX += block.Length_in;
					block.UnitLength_in = block.Length_in;
					block.UnitHeight_in = block.Height_in;
				}
			}
		}

		/// <summary>
		/// Finalizes the collection by shifting the entire unit according to the draw direction (left/right)
		/// and setting important fields.
		/// </summary>
		/// <param name="fs">The <see cref="FeatureString"/> this collection represents.</param>
		private void PostInitialize(FeatureString fs)
		{
			// Same substring test as CalculateDimensions. The margin is 50 for these generations
			// and 100 for others. The plan view is moved above the elevation by the margin plus
			// the unit height.
			double drawingMargin = "H3;V3;SB".Contains(fs.Gen) ? 50d : 100d;
			foreach (DrawingBlock block in this)
			{
				block.Parent = this;

				// shift unit based on layout
				block.PlanPlacement.Y += drawingMargin + UnitHeight_in;

				// Mirrored placements ran into negative X. For example, blocks of length -40 and
				// -30 placed at 0 and -40 move to 70 and 30.
				if (HasMirroredBlocks)
				{
					block.ElevPlacement.X += UnitLength_in;
					block.PlanPlacement.X += UnitLength_in;
				}

				// Lengths and flanges become positive again once placement is done; IsMirrored
				// remains the record of mirroring.
				block.InletFlangeLength_in = Math.Abs(block.InletFlangeLength_in);
				block.OutletFlangeLength_in = Math.Abs(block.OutletFlangeLength_in);
				block.Length_in = Math.Abs(block.Length_in);
			}

			if (AuxBlock != null)
			{
				AuxBlock.PlanPlacement.Y = First.PlanPlacement.Y;
			}
			// Both bounds start at First's placement, so they depend on the shifts applied above.
			Point2D p1 = First.ElevPlacement.ToPoint2D();
			Point2D p2 = new Point2D(p1.X + UnitLength_in, p1.Y + UnitHeight_in);
			ElevBounds = new Bounds2D(p1, p2);
			p1 = First.PlanPlacement.ToPoint2D();
			p2 = new Point2D(p1.X + UnitLength_in, p1.Y + UnitWidth_in);
			PlanBounds = new Bounds2D(p1, p2);

			if ("V3;SB".Contains(fs.Gen))
			{
				// Flags a V3/SB unit whose total height exceeds the first block's height by more
				// than 2.
				IsLShaped = UnitHeight_in - 2 > First.Height_in;
			}
		}

		/// <summary>
		/// Prepares the collection for initialization by lifting data from the collection and setting important properties.
		/// </summary>
		/// <param name="fs">The <see cref="FeatureString"/> this collection represents.</param>
		/// <remarks>
		/// For H3, V3 and SB units, a trailing auxiliary block is stored and removed from the collection.
		/// </remarks>
		private void PreInitialize(FeatureString fs)
		{
			// Sort uses DrawingBlock's own ordering, which decides First, Last and the auxiliary
			// candidate.
			Sort();

			// For H3, V3 and SB only (a substring test), the last block after sorting is checked
			// for IsAuxBlock. If it is one, it is cloned with bounds at the origin and removed
			// from the list.
			if ("H3;V3;SB".Contains(fs.Gen))
			{
				DrawingBlock last = this.Last();
				if (last.IsAuxBlock)
				{
					AuxBlock = (DrawingBlock)last.Clone();
					AuxBlock.ElevBounds = new Bounds2D(new Point2D(0, 0), new Point2D(AuxBlock.Length_in, AuxBlock.Height_in));
					AuxBlock.PlanBounds = new Bounds2D(new Point2D(0, 0), new Point2D(AuxBlock.Length_in, AuxBlock.Width_in));
					RemoveAt(Count - 1);
				}
			}
			// The list is empty here when the only block was the auxiliary one.
			if (Count == 0)
			{
				throw new DataNullException(fs, "Could not locate any non-auxiliary drawing blocks for " + fs.FullFeatureString);
			}
			First = this.First();
			Last = this.Last();
			LastAH = null;

			First.IsFirst = true;
			Last.IsLast = true;
			// The SB scan runs backward, so LastAH is the last block with Location below 50.
			// AirHandler ends as the lowest-index Location 0 block. A missing air handler is not
			// an error for SB, unlike H3 and V3, where the forward scan keeps the last Location 0
			// block.
			if (fs.Gen == "SB")
			{
				for (int n = Count - 1; n >= 0; n--)
				{
					DrawingBlock b = this[n];
					if (b.Location > 0 && b.Location < 50)
					{
						HasStackedBlocks = true;
					}
					if (b.IsShifted)
					{
						HasShiftedBlocks = true;
					}
					if (LastAH == null && b.Location < 50)
					{
						LastAH = b;
					}
					if (b.Location == 0)
					{
						AirHandler = b;
					}
				}
			}
			else if (fs.Gen == "H3")
			{
				foreach (DrawingBlock block in this)
				{
					if (block.Location == 0)
					{
						AirHandler = block;
					}
					if (block.IsShifted)
					{
						HasShiftedBlocks = true;
					}
				}
				if (AirHandler == null)
				{
					throw new DataNullException(fs, "Could not locate air handler block " + fs.FullFeatureString);
				}
				LastAH = Last;
			}
			else if (fs.Gen == "V3")
			{
				// V3 counts as stacked when the last sorted block has a positive Location.
				HasStackedBlocks = Last.Location > 0;
				foreach (DrawingBlock block in this)
				{
					if (block.Location == 0)
					{
						AirHandler = block;
					}
					if (block.IsShifted)
					{
						HasShiftedBlocks = true;
					}
				}
				if (AirHandler == null)
				{
					throw new DataNullException(fs, "Could not locate air handler block " + fs.FullFeatureString);
				}
				LastAH = Last;
			}
			else
			{
				foreach (DrawingBlock block in this)
				{
					if (block.IsShippingSplit)
					{
						NumberOfShippingSplits++;
					}
					if (block.IsShifted)
					{
						HasShiftedBlocks = true;
					}
				}
				LastAH = Last;
			}
			// LastAH is null only for SB when every block has Location 50 or above; Last is
			// flagged instead.
			if (LastAH != null)
			{
				LastAH.IsLastAH = true;
			}
			else
			{
				Last.IsLastAH = true;
			}
			Left = First;
			Right = Last;

			// Mirroring swaps the ends, so Left is Last and Right is First.
			if (HasMirroredBlocks)
			{
				Left = Last;
				Right = First;
			}
			Left.IsLeft = true;
			Right.IsRight = true;
		}
		#endregion Private Methods
		#endregion Methods
	}
}
