/*
 * Holds a zone name, a surface count starting at 1, and ten ZEData slots that the constructors do
 * not fill.
 */
namespace ZoneLoadsLib
{
    public class DataZoneExteriors
    {
        public DataZoneExteriors(ref string newName)
        {
            ZoneName = newName;
            nSurfaces = 1;
        }
        public DataZoneExteriors()
        {
            ZoneName = "";
            nSurfaces = 1;
        }
        public string ZoneName;
        public int nSurfaces;
        public ZEDatas[] ZEData = new ZEDatas[10];
    }
}
