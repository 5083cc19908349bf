/*
 * Axis-aligned 3D box stored as two corners, with Min and Max simply aliasing Corner1 and Corner2.
 * Center and Delta are recomputed on each read, and no ordering of the corners is enforced.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    #region class Bounds3D
    internal class Bounds3D
    {
        internal Point3D Corner1;
        internal Point3D Corner2;
        internal Point3D Min => Corner1;
        internal Point3D Max => Corner2;
        internal Point3D Center => Corner1.GetMidpoint(Corner2);
        internal Point3D Delta => Corner1.GetDelta(Corner2);

        internal Bounds3D()
        {
            Corner1 = new Point3D();
            Corner2 = new Point3D();
        }

        internal Bounds3D(Bounds3D other)
        {
            Corner1 = new Point3D(other.Corner1);
            Corner2 = new Point3D(other.Corner2);
        }

        /// <summary>
        /// Stores the given points as they are; swapping them makes Delta negative and Min larger
        /// than Max.
        /// </summary>
        internal Bounds3D(Point3D min, Point3D max)
        {
            Corner1 = min;
            Corner2 = max;
        }

        public override string ToString() =>
            string.Format("Corner1: {0}, Corner2: {1}, Min: {2}, Max: {3}",
            Corner1, Corner2, Min, Max);
    }
    #endregion
}
