
/*
 * List of location dimension records sharing one plan-or-elevation and one vertical-or-horizontal
 * setting, fixed at construction; IsElev and IsHorizontal are always their inverses.
 */
namespace QUANOTO.Platform.Drawing
{
    internal class LinearDimensionLocations : List<Location.LinearDimension>
    {
        internal readonly bool IsPlan;
        internal readonly bool IsElev;
        internal readonly bool IsVertical;
        internal readonly bool IsHorizontal;

        internal LinearDimensionLocations(int capacity, bool isPlan, bool isVertical) : base(capacity)
        {
            IsPlan = isPlan;
            IsVertical = isVertical;
            IsElev = !IsPlan;
            IsHorizontal = !IsVertical;
        }
    }
}
