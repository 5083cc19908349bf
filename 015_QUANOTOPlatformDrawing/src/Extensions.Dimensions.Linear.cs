
/*
 * Models one straight dimension measured along Y when vertical or X when horizontal. The start is
 * kept at the lower coordinate on that axis, so the measurement is not negative after
 * construction. It supplies the ordering, near-equality and overlap tests that chain and tier code
 * relies on. Constructors take the plan flag, orientation and side either directly, from a
 * location record, or copied from another dimension. Adjust and Restore pair up to shift the
 * points for a while and later move them back.
 */
namespace QUANOTO.Platform.Drawing
{
    /// <summary>
    /// Represents a linear dimension in either three-dimensional (in plan view) or two-dimensional space (in elevation view).
    /// </summary>
    /// <remarks>
    /// Good assumption: any known 3D location in space corresponds to the same point in 2D space.
    /// </remarks>
    internal class LinearDimension : IComparable<LinearDimension>
    {
        internal Point3D Start_in;
        internal Point3D End_in;
        internal double Offset_in;
        internal bool IsVertical;
        internal bool IsPlan;
        internal DimensionPosition Position;

        // A dimension is horizontal when it is not vertical.
        internal bool IsHorizontal => !IsVertical;

        // A dimension is an elevation when it is not in a plan view.
        internal bool IsElev => !IsPlan;

        // measurement is calculated based on dimension orientation
        internal double Measurement_in => IsVertical
            ? End_in.Y - Start_in.Y
            : End_in.X - Start_in.X;

        /// <summary>
        /// Rounding to two decimals treats residue below 0.005 as zero, e.g. 0.004 counts as a zero
        /// dimension while 0.006 does not.
        /// </summary>
        internal bool IsZeroDimension => Math.Round(Measurement_in, 2) == 0;

        // is positioned to the left of a reference location
        internal bool IsLeft => Position == DimensionPosition.Left;
        // is positioned to the right of a reference location
        internal bool IsRight => Position == DimensionPosition.Right;
        // is positioned above a reference location
        internal bool IsTop => Position == DimensionPosition.Top;
        // is positioned below a reference location
        internal bool IsBottom => Position == DimensionPosition.Bottom;
        // is positioned in the center of a reference location
        internal bool IsMiddle => Position == DimensionPosition.Middle;

        /// <summary>
        /// Shift recorded by the latest Adjust call; a second Adjust overwrites it, so Restore
        /// undoes only the most recent shift.
        /// </summary>
        private double AdjustmentX;
        private double AdjustmentY;
        private bool Adjusted;

        /// <summary>
        /// -1 marks a dimension with no tier yet; AssignTierAndOffset sets it.
        /// </summary>
        internal int Tier = -1;

        /// <summary>
        /// Offset, side, orientation and plan flag come from the other dimension, so only the two
        /// points are new; the origin check then orders them on that copied axis.
        /// </summary>
        internal LinearDimension(Point3D start, Point3D end, LinearDimension other)
        {
            Start_in = start;
            End_in = end;
            Start_in.Round(3);
            End_in.Round(3);
            Offset_in = other.Offset_in;
            Position = other.Position;
            IsVertical = other.IsVertical;
            IsPlan = other.IsPlan;
            CheckDimensionOrigins();
        }

        internal LinearDimension(Point3D start, Point3D end, double offset, DimensionPosition position)
        {
            Start_in = start;
            End_in = end;
            Start_in.Round(3);
            End_in.Round(3);
            Offset_in = offset;
            Position = position;
            // Orientation is inferred here: nearly equal X coordinates mean a vertical dimension.
            // IsPlan keeps its default false in this constructor.
            IsVertical = start.X.IsClose(end.X, 1e-09, 0.01);
            CheckDimensionOrigins();
        }

        internal LinearDimension(Point3D start, Point3D end, Location.LinearDimension location) 
            : this(start, end, location.Offset_in, location.IsVertical, location.IsPlan, location.Position)
        { }

        internal LinearDimension(Point3D start, Point3D end, double offset, bool isVertical, bool isPlan, DimensionPosition position) 
            : this(start, end, offset, position)
        {
            // The points are reset from the arguments because the chained constructor may already
            // have swapped them on the inferred axis; once the explicit orientation is set they
            // are ordered again on the right axis.
            Start_in = start;
            End_in = end;
            Start_in.Round(3);
            End_in.Round(3);
            IsVertical = isVertical;
            IsPlan = isPlan;
            CheckDimensionOrigins();
        }

        /// <summary>
        /// Only the coordinate on the measuring axis is swapped, e.g. a vertical dimension from Y
        /// 10 to Y 2 becomes 2 to 10, so Measurement_in comes out as 8.
        /// </summary>
        private void CheckDimensionOrigins()
        {
            if (IsVertical && Start_in.Y > End_in.Y)
                (Start_in.Y, End_in.Y) = (End_in.Y, Start_in.Y);
            else if (IsHorizontal && Start_in.X > End_in.X)
                (Start_in.X, End_in.X) = (End_in.X, Start_in.X);
        }

        // Comparer orders lists of dimensions by start point, then by measurement
        public int CompareTo(LinearDimension? other)
        {
            // Both dimensions are compared on this one's axis; equal starts fall back to
            // measurement, shorter first.
            int value = IsVertical ? Start_in.Y.CompareTo(other!.Start_in.Y) : Start_in.X.CompareTo(other!.Start_in.X);
            if (value == 0)
                value = Measurement_in.CompareTo(other!.Measurement_in);
            return value;
        }

        internal bool Equals(LinearDimension other)
        {
            // Both are normalised first because the point fields are writable and may have been
            // set out of order.
            CheckDimensionOrigins();
            other.CheckDimensionOrigins();

            bool result = Position == other.Position;

            if (result)
            {
                // Starts must match within the 0.01 tolerance given to IsClose; dimensions of
                // different orientation fall through to false.
                result = Start_in.IsClose(other.Start_in, 1e-09, 0.01);

                if (result)
                {
                    if (IsVertical && other.IsVertical)
                    {
                        return Measurement_in.IsClose(other.Measurement_in, 1e-09, 0.01);
                    }
                        
                    if (IsHorizontal && other.IsHorizontal)
                    {
                        return Measurement_in.IsClose(other.Measurement_in, 1e-09, 0.01);
                    }
                }
            }

            return false;
        }

        internal void AssignTierAndOffset(int tier, double offset)
        {
            Tier = tier;
            Offset_in = offset;
        }

        internal void Restore()
        {
            if (!Adjusted)
                return;

            // Points are rebuilt with Z 0, and the cross-axis shift is added to Offset_in: a
            // vertical dimension adjusted by x = 5 gets its old points back with Offset_in 5
            // larger.
            Start_in = new Point3D(Start_in.X - AdjustmentX, Start_in.Y - AdjustmentY, 0d);
            End_in = new Point3D(End_in.X - AdjustmentX, End_in.Y - AdjustmentY, 0d);
            Offset_in += IsVertical ? AdjustmentX : AdjustmentY;
            Adjusted = false;
        }

        internal void Adjust(double x = 0, double y = 0)
        {
            // Z is set to 0 on both points; the shift is recorded for Restore.
            Start_in = new Point3D(Start_in.X + x, Start_in.Y + y, 0d);
            End_in = new Point3D(End_in.X + x, End_in.Y + y, 0d);
            AdjustmentX = x;
            AdjustmentY = y;
            Adjusted = true;
        }

        internal bool Overlaps(LinearDimension other)
        {
            CheckDimensionOrigins();
            other.CheckDimensionOrigins();
            
            if (Start_in == other.Start_in && End_in == other.End_in)
                // Dimensions with identical end points overlap
                return true;

            bool value = false;

            if (IsVertical && other.IsVertical)
            {
                // Equal ranges within 0.001 count as overlapping even when the exact point
                // comparison failed.
                if (Start_in.Y.IsClose(other.Start_in.Y, 1e-09, 0.001) && End_in.Y.IsClose(other.End_in.Y, 1e-09, 0.001))
                    return true;

                (LinearDimension a, LinearDimension b) = Start_in.Y <= other.Start_in.Y ? (this, other) : (other, this);

                // Ranges that only touch do not overlap: 0–10 against 10–20 returns false.
                if (a.End_in.Y.IsClose(b.Start_in.Y, 1e-09, 0.001))
                    return false;

                // Interval test after ordering by start: 0–10 against 5–20 gives 10 − 5 ≥ 0 and 20
                // − 0 ≥ 0, so true.
                value = (a.End_in.Y - b.Start_in.Y) >= 0
                    && (b.End_in.Y - a.Start_in.Y) >= 0;
            }
            else if (IsHorizontal && other.IsHorizontal)
            {
                if (Start_in.X.IsClose(other.Start_in.X, 1e-09, 0.001) && End_in.X.IsClose(other.End_in.X, 1e-09, 0.001))
                    return true;

                (LinearDimension a, LinearDimension b) = Start_in.X <= other.Start_in.X ? (this, other) : (other, this);

                if (a.End_in.X.IsClose(b.Start_in.X, 1e-09, 0.001))
                    return false;

                value = (a.End_in.X - b.Start_in.X) >= 0
                    && (b.End_in.X - a.Start_in.X) >= 0;
            }

            // Mixed orientations reach here with value still false.
            return value;
        }

        public override string ToString()
        {
            return $"Start: {Start_in}, End: {End_in}, Measurement: {Measurement_in:f2}, Offset: {Offset_in:f1}, Tier: {Tier}";
        }
    }
}
