/*
 * Holds a zone name, a slab count starting at 0, and eleven ZSData slots that the constructors do
 * not fill.
 */
namespace ZoneLoadsLib
{
    public class DataZoneSlabs
    {
		// Character string constructor- assignes name
        public DataZoneSlabs(ref string newName)
        {
            ZoneName = newName;
            nSlabs = 0;
        }

        // Default constructor- clears name
        public DataZoneSlabs()
        {
            ZoneName = "";
            nSlabs = 0;
        }
        public string ZoneName;
        public int nSlabs;
        public ZSDatas[] ZSData = new ZSDatas[11];
    }
}
