/*
 * Holds a zone name and five ZSLData slots, which the constructors leave unfilled.
 */
namespace ZoneLoadsLib
{
    public class DataZoneMonthlyFrac
    {
        public DataZoneMonthlyFrac(ref string newName)
        {
            ZoneName = newName;
        }
        public DataZoneMonthlyFrac()
        {
            ZoneName = "";
        }
        public string ZoneName;
        public ZSLDatas[] ZSLData = new ZSLDatas[5];
    }
}
