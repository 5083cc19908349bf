/*
 * Pairs two name strings with a StringBuilder accumulating table text. The constructors set only
 * SystemName, leaving plrname null and plrinfo empty.
 */
using System.Text;

namespace ZoneLoadsLib
{
    public class DataSysFanPLRtables
    {
        public System.Text.StringBuilder plrinfo = new System.Text.StringBuilder();
        public string SystemName;
        public string plrname;
        // Default constructor- clears name
        public DataSysFanPLRtables()
        {
            SystemName = "";
        }

        // Character string constructor- assignes name
        public DataSysFanPLRtables(ref string newname)
        {
            SystemName = newname;
        }
    }
}
