/*
 * Holds one slab's perimeter and edge R-value, defaulting to 1.0 and 0.50.
 */
namespace ZoneLoadsLib
{
    public class ZSDatas // StartClass ZSDatas
    {
        public double Perimeter;
        public double RValueAtEdge;
        public ZSDatas()
        {
            Perimeter = 1.0;
            RValueAtEdge = 0.50;
        }
    }
} // EndClass ZSDatas
