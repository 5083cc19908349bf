
/*
 * Holds the dimension chains for one drawing together with side offsets, tier spacing and four
 * corner origins. Chain fills the gaps inside each chain. DimensionToOrigin puts a dimension at
 * the front of each chain that ties it to a corner origin. AssignOffsets gives each side chain its
 * own tier and offset. The offset and origin fields feed the last two steps, and tiers follow the
 * order the chains hold in this list.
 */
namespace QUANOTO.Platform.Drawing
{
    internal class LinearDimensionChains : List<LinearDimensionChain>
    {
        internal double OffsetLeft_in;
        internal double OffsetRight_in;
        internal double OffsetTop_in;
        internal double OffsetBottom_in;
        internal double OffsetSpacing_in;
        internal Point3D OriginLeftBottom_in;
        internal Point3D OriginLeftTop_in;
        internal Point3D OriginRightBottom_in;
        internal Point3D OriginRightTop_in;
        /// <summary>
        /// When true, left, right and middle chains are tied from their end to the top corners
        /// instead of from their start to the bottom corners.
        /// </summary>
        internal bool OriginToTop = false;

        internal LinearDimensionChains() : base(4) { }

        internal bool Any() => Count > 0;

        /// <summary>
        /// Left and bottom offsets are negative, right and top positive; each tier moves one
        /// spacing further out, e.g. OffsetLeft_in 12 and spacing 6 give −12 for tier 0 and −18 for
        /// tier 1.
        /// </summary>
        private double LeftDimensionOffset(int tier) => -(OffsetLeft_in + (OffsetSpacing_in * tier));
        private double RightDimensionOffset(int tier) => OffsetRight_in + (OffsetSpacing_in * tier);
        private double TopDimensionOffset(int tier) => OffsetTop_in + (OffsetSpacing_in * tier);
        private double BottomDimensionOffset(int tier) => -(OffsetBottom_in + (OffsetSpacing_in * tier));

        internal void Chain()
        {
            ForEach(c => c.Chain());
        }

        internal void DimensionToOrigin()
        {
            // Coordinates within one unit count as equal, so no origin dimension is added for a
            // chain already that close to the corner.
            bool IsClose(double v, double x) => Math.Abs(v - x) < 1;

            foreach (var dimension_chain in this)
            {
                // Left, right and middle chains are tied along Y; top and bottom chains along X.
                if (dimension_chain.IsLeft)
                {
                    Point3D start, end;
                    if (OriginToTop)
                    {
                        start = dimension_chain.End_in;
                        end = OriginLeftTop_in;
                    }
                    else
                    {
                        start = dimension_chain.Start_in;
                        end = OriginLeftBottom_in;
                    }
                    if (!IsClose(start.Y, end.Y))
                    {
                        // The three-argument constructor copies orientation from the chain's first
                        // dimension and reorders the points, so argument order does not matter.
                        // Contains stops a second call from adding the same dimension again, and
                        // the new one goes to the front without re-sorting.
                        var dimension = new LinearDimension(end, start, dimension_chain.First());
                        if (!dimension_chain.Contains(dimension))
                            dimension_chain.Insert(0, dimension);
                    }
                }
                else if (dimension_chain.IsRight)
                {
                    Point3D start, end;
                    if (OriginToTop)
                    {
                        start = dimension_chain.End_in;
                        end = OriginRightTop_in;
                    }
                    else
                    {
                        start = dimension_chain.Start_in;
                        end = OriginRightBottom_in;
                    }
                    if (!IsClose(start.Y, end.Y))
                    {
                        var dimension = new LinearDimension(end, start, dimension_chain.First());
                        if (!dimension_chain.Contains(dimension))
                            dimension_chain.Insert(0, dimension);
                    }
                }
                else if (dimension_chain.IsMiddle)
                {
                    Point3D start, end;
                    if (OriginToTop)
                    {
                        start = dimension_chain.End_in;
                        // Middle chains have no corner of their own: the target keeps the chain's
                        // X and takes Y from the right-hand corner.
                        end = new Point3D(start.X, OriginRightTop_in.Y, 0d);
                    }
                    else
                    {
                        start = dimension_chain.Start_in;
                        end = new Point3D(start.X, OriginRightBottom_in.Y, 0d);
                    }
                    if (!IsClose(start.Y, end.Y))
                    {
                        var dimension = new LinearDimension(end, start, dimension_chain.First());
                        if (!dimension_chain.Contains(dimension))
                            dimension_chain.Insert(0, dimension);
                    }
                }
                else if (dimension_chain.IsTop && !IsClose(dimension_chain.Start_in.X, OriginLeftTop_in.X))
                {
                    // Top and bottom chains always start from the left corner's X, whatever
                    // OriginToTop is.
                    var dimension = new LinearDimension(OriginLeftTop_in, dimension_chain.Start_in, dimension_chain.First());
                    if (!dimension_chain.Contains(dimension))
                        dimension_chain.Insert(0, dimension);
                }
                else if (dimension_chain.IsBottom && !IsClose(dimension_chain.Start_in.X, OriginLeftBottom_in.X))
                {
                    var dimension = new LinearDimension(OriginLeftBottom_in, dimension_chain.Start_in, dimension_chain.First());
                    if (!dimension_chain.Contains(dimension))
                        dimension_chain.Insert(0, dimension);
                }
            }
        }

        internal void AssignOffsets()
        {
            // Each side counts its own tiers from -1, so the first chain met on a side gets tier 0
            // and the next tier 1, in list order.
            int t_left = -1, t_right = -1, t_top = -1, t_bottom = -1;

            foreach (var dimension_chain in this)
            {
                // Middle chains are skipped, so their dimensions keep Tier -1 and the offset they
                // already had.
                if (dimension_chain.IsMiddle)
                    continue;

                if (dimension_chain.IsLeft)
                    t_left++;

                if (dimension_chain.IsRight)
                    t_right++;

                if (dimension_chain.IsTop)
                    t_top++;

                if (dimension_chain.IsBottom)
                    t_bottom++;

                foreach (var dimension in dimension_chain.Dimensions)
                {
                    double offset;
                    if (dimension_chain.IsLeft)
                    {
                        offset = LeftDimensionOffset(t_left);

                        // Unless the start equals OriginRightBottom_in.X, the offset is shifted by
                        // the start's distance from OriginLeftBottom_in.X, so start X plus offset
                        // lands at one X for the tier: start 4, corner 0 and tier offset −18 give
                        // −22, and 4 − 22 = −18.
                        if (dimension.Start_in.X != OriginRightBottom_in.X)
                            offset -= dimension.Start_in.X - OriginLeftBottom_in.X;

                        dimension.AssignTierAndOffset(t_left, offset);
                    }
                    else if (dimension_chain.IsRight)
                    {
                        offset = RightDimensionOffset(t_right);

                        // Right side works the same way from OriginRightBottom_in.X: start 90,
                        // corner 100 and tier offset 12 give 22, and 90 + 22 = 112 = 100 + 12.
                        if (dimension.Start_in.X != OriginRightBottom_in.X)
                            offset += OriginRightBottom_in.X - dimension.Start_in.X;

                        dimension.AssignTierAndOffset(t_right, offset);
                    }
                    else if (dimension_chain.IsTop)
                    {
                        // Top and bottom offsets use the tier value unchanged, with no correction
                        // for where a dimension starts.
                        dimension.AssignTierAndOffset(t_top, TopDimensionOffset(t_top));
                    }
                    else if (dimension_chain.IsBottom)
                    {
                        dimension.AssignTierAndOffset(t_bottom, BottomDimensionOffset(t_bottom));
                    }
                }
            }
        }
    }
}
