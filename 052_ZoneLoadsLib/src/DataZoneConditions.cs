/*
 * Pairs a zone name with its own ZSLDatas object; the default constructor stores an empty name.
 */
namespace ZoneLoadsLib
{
    public class DataZoneConditions
    {
        public string ZoneName;
        public ZSLDatas ZSLData = new ZSLDatas();
        public DataZoneConditions(ref string newName)
        {
            ZoneName = newName;
        }
        public DataZoneConditions()
        {
            ZoneName = "";
        }
    }
}
