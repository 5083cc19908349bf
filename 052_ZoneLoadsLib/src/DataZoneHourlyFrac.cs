/*
 * Holds a zone name and five ZSL24Data slots, which the constructors leave unfilled.
 */
namespace ZoneLoadsLib
{
    public class DataZoneHourlyFrac
    {
        public DataZoneHourlyFrac(ref string newName)
        {
            ZoneName = newName;
        }
        public DataZoneHourlyFrac()
        {
            ZoneName = "";
        }
        public string ZoneName;
        public ZSL24Datas[] ZSL24Data = new ZSL24Datas[5];
    }
}
