/*
 * Axis-aligned 2D rectangle stored as two corners, where Corner1 is read as Min and Corner2 as Max
 * without any reordering, so callers must pass the corner with the smaller coordinates first.
 * Center and Delta are worked out again on each read from the two corners. The point tests check
 * one axis at a time against the box shrunk inward by a tolerance.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    #region class Bounds2D
    internal class Bounds2D
    {
        internal Point2D Corner1;
        internal Point2D Corner2;
        internal Point2D Min => Corner1;
        internal Point2D Max => Corner2;
        internal Point2D Center => Corner1.GetMidpoint(Corner2);
        internal Point2D Delta => Corner1.GetDelta(Corner2);

        internal Bounds2D()
        {
            Corner1 = new Point2D();
            Corner2 = new Point2D();
        }

        internal Bounds2D(Bounds2D other)
        {
            Corner1 = new Point2D(other.Corner1);
            Corner2 = new Point2D(other.Corner2);
        }

        /// <summary>
        /// Drops Z from both corners of the 3D box.
        /// </summary>
        internal Bounds2D(Bounds3D other)
        {
            Corner1 = new Point2D(other.Corner1.ToPoint2D());
            Corner2 = new Point2D(other.Corner2.ToPoint2D());
        }

        internal Bounds2D(Point2D min, Point2D max)
        {
            Corner1 = min;
            Corner2 = max;
        }

        /// <summary>
        /// Uses strict less-than, so boxes that only share an edge do not intersect: X ranges 0..5
        /// and 5..10 give 5 &lt; 5, which is false.
        /// </summary>
        internal bool Intersects(Bounds2D other, bool xAxisOnly)
        {
            bool xIntersects = other.Corner1.X < Corner2.X && Corner1.X < other.Corner2.X;
            return xAxisOnly
                ? xIntersects
                : xIntersects && other.Corner1.Y < Corner2.Y && Corner1.Y < other.Corner2.Y;
        }

        internal int CompareHorizontalBounds(Point3D point, double tolerance) =>
            CompareHorizontalBounds(this, point, tolerance);

        internal int CompareHorizontalBounds(Point2D point, double tolerance) =>
            CompareHorizontalBounds(this, new Point3D(point), tolerance);

        /// <summary>
        /// Checks Y only, ignoring Z, against the band Min.Y+tolerance..Max.Y-tolerance. With Min.Y
        /// 0, Max.Y 10 and tolerance 1, Y 5 gives 0, Y 0.5 gives -1 and Y 9.5 gives 1. When the
        /// band is narrower than twice the tolerance and both tests hold, 1 wins.
        /// </summary>
        internal static int CompareHorizontalBounds(Bounds2D bounds, Point3D point, double tolerance)
        {
            bool tooShallow = point.Y > (bounds.Max.Y - tolerance);
            bool tooDeep = point.Y < (bounds.Min.Y + tolerance);
            if (!tooShallow && !tooDeep)
                return 0;
            else if (!tooShallow)
                return -1;
            else
                return 1;
        }

        internal int CompareVerticalBounds(Point3D point, double tolerance) =>
            CompareVerticalBounds(this, point, tolerance);

        internal int CompareVerticalBounds(Point2D point, double tolerance) =>
            CompareVerticalBounds(this, new Point3D(point), tolerance);

        /// <summary>
        /// Same idea on X, but when both tests hold -1 wins. With Min.X 0, Max.X 10 and tolerance
        /// 1, X 0.5 gives -1 and X 9.5 gives 1.
        /// </summary>
        internal static int CompareVerticalBounds(Bounds2D bounds, Point3D point, double tolerance)
        {
            bool tooNarrow = point.X < (bounds.Min.X + tolerance);
            bool tooWide = point.X > (bounds.Max.X - tolerance);
            if (!tooWide && !tooNarrow)
                return 0;
            else if (!tooNarrow)
                return 1;
            else
                return -1;
        }

        public override string ToString() =>
            string.Format("Corner1: {0}, Corner2: {1}, Min: {2}, Max: {3}",
            Corner1, Corner2, Min, Max);
    }
    #endregion
}
