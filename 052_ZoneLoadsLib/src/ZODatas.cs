/*
 * Holds a people count and activity level for one occupant type, defaulting to one person at level
 * 0.
 */
namespace ZoneLoadsLib
{
    public class ZODatas // StartClass ZODatas
    {
        public double NPeopleAtLevel;
        public int ActivityLevel;
        public ZODatas()
        {
            NPeopleAtLevel = 1.0;
            ActivityLevel = 0;
        }
    }
} // EndClass ZODatas
