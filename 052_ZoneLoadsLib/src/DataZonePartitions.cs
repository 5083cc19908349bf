/*
 * Holds a zone name, a partition count starting at 0, and eleven ZPnData slots that the
 * constructors do not fill.
 */
namespace ZoneLoadsLib
{
    public class DataZonePartitions
    {
		// Character string constructor- assignes name
        public DataZonePartitions(ref string newName)
        {
            ZoneName = newName;
            nPartns = 0;
        }

       // Default constructor- clears name
        public DataZonePartitions()
        {
            ZoneName = ("");
            nPartns = 0;
        }
        public string ZoneName;
        public int nPartns;
        public ZPnDatas[] ZPnData = new ZPnDatas[11];
    }
}
