namespace ZoneLoadsLib
{
    /// <summary>
    /// nAlloced is tracked separately from nZones.
    /// </summary>
    public class ZDLists // StartClass ZDLists
    {
        public int nZones;
        public int nAlloced;
        public int ChosenZone;
        public ZoneDatas Zone; // Temporary until use replaced.
    }
} // EndClass ZDLists
