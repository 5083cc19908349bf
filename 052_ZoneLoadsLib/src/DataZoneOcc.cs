/*
 * Holds a zone name, a people-type count starting at 0, and eleven ZOData slots that the
 * constructors do not fill.
 */
namespace ZoneLoadsLib
{
    public class DataZoneOcc
    {
		// Character string constructor- assignes name
        public DataZoneOcc(ref string newName)
        {
            ZoneName = newName;
            nPeopleTypes 	= 0;
        }

        // Default constructor- clears name
        public DataZoneOcc()
        {
            ZoneName = "";
            nPeopleTypes 	= 0;
        }
        public string  ZoneName;
        public int nPeopleTypes;
        public ZODatas[] ZOData = new ZODatas[11];
    }
}
