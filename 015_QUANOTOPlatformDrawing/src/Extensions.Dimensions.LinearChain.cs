
namespace QUANOTO.Platform.Drawing
{
    /// <summary>
    /// Represents a chain of <see cref="LinearDimension"/>s where the endpoint of each dimension in the chain corresponds to the starting point of
    /// the next dimension in the chain.
    /// </summary>
    internal class LinearDimensionChain : IComparable<LinearDimensionChain>
    {
        /// <summary>
        /// Spans from the first dimension's start to the last one's end, so it is only correct
        /// while Dimensions is sorted.
        /// </summary>
        internal double TotalMeasurement_in => IsVertical ? End_in.Y - Start_in.Y : End_in.X - Start_in.X;
        internal Point3D Start_in => Dimensions.First().Start_in;
        internal Point3D End_in => Dimensions.Last().End_in;
        internal double Offset_in => Dimensions.First().Offset_in;
        internal DimensionPosition Position { get; private set; }

        internal bool IsLeft => Position == DimensionPosition.Left;
        internal bool IsRight => Position == DimensionPosition.Right;
        internal bool IsTop => Position == DimensionPosition.Top;
        internal bool IsBottom => Position == DimensionPosition.Bottom;
        internal bool IsMiddle => Position == DimensionPosition.Middle;

        internal bool IsVertical => Dimensions.Any() && Dimensions.First().IsVertical;
        internal bool IsPlan => Dimensions.Any() && Dimensions.First().IsPlan;
        /// <summary>
        /// Guards on Any() so an empty chain is neither vertical nor horizontal.
        /// </summary>
        internal bool IsHorizontal => Any() && !IsVertical;
        internal bool IsElev => Dimensions.Any() && Dimensions.First().IsElev;

        internal List<LinearDimension> Dimensions;

        internal int Count => Dimensions.Count;

        internal LinearDimensionChain(LinearDimension dimension)
        {
            Dimensions = new List<LinearDimension>(4);
            Position = dimension.Position;
            Add(dimension);
        }

        /// <summary>
        /// Fills the gaps between consecutive sorted dimensions with new ones. For example,
        /// dimensions from 0 to 2 and from 5 to 8 gain a gap dimension from 2 to 5.
        /// </summary>
        internal void Chain()
        {
            if (Count <= 1)
                return;

            var temp_dims = new List<LinearDimension>();

            Dimensions.Sort();

            // Gaps run from each dimension's end to the next one's start, so overlapping
            // input can produce gap dimensions that run backwards and are then swapped into order.
            Point3D start = First().End_in;
            Point3D end;

            for (int i = 1; i < Dimensions.Count; i++)
            {
                var d = Dimensions[i];
                end = d.Start_in;
                temp_dims.Add(new LinearDimension(start, end, d));
                start = d.End_in;
            }

            // Gaps of zero length are dropped, so dimensions that already touch add nothing.
            Dimensions.AddRange(temp_dims.Where(d => !d.IsZeroDimension));

            // Sorted again so that First, Last and TotalMeasurement_in see the new dimensions in
            // order.
            Dimensions.Sort();
        }

        internal bool Any() => Count > 0;

        internal void Add(LinearDimension dimension)
        {
            Dimensions.Add(dimension);
        }

        internal LinearDimension First() => Dimensions.First();

        internal LinearDimension Last() => Dimensions.Last();

        internal bool Contains(LinearDimension dimension) => Dimensions.Any(d => d.Equals(dimension));

        internal void Insert(int index, LinearDimension dimension)
        {
            Dimensions.Insert(index, dimension);
        }

        // Comparer orders list of Linear Dimension Chains:
        // - by position
        // - by total measurement
        // - by start point
        // - by number of dimensions (descending)
        public int CompareTo(LinearDimensionChain? other)
        {
            // Chains on the same side group together, and shorter chains come first within a side,
            // which puts them in the inner tiers.
            int value = Position.CompareTo(other!.Position);

            if (value == 0)
                value = Math.Round(TotalMeasurement_in, 2).CompareTo(Math.Round(other!.TotalMeasurement_in, 2));
            
            if (value == 0)
                value = IsVertical ? Start_in.X.CompareTo(other!.Start_in.X) : Start_in.Y.CompareTo(other!.Start_in.Y);

            if (value == 0)
                value = -Count.CompareTo(other!.Count);

            return value;
        }

        internal bool OverlapsDimension(LinearDimension dimension)
        {
            // Builds a single dimension spanning the whole chain, with the given dimension's
            // settings, to test the overlap.
            var d = new LinearDimension(Start_in, End_in, dimension);

            return d.Overlaps(dimension);
        }

        public override string ToString()
        {
            return $"Start: {Start_in}, End: {End_in}, Count: {Count}, Position: {Position}, Measurement: {TotalMeasurement_in:f2}";
        }
    }
}
