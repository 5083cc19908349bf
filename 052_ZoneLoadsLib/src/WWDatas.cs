/*
 * Holds a system name and twelve values, all starting at zero with an empty name.
 */
namespace ZoneLoadsLib
{
    public class WWDatas // StartClass WWDatas Structure
    {
        public string SystemName;
        public double[] data = new double[12];

        public WWDatas()
        {
            for (int i1 = 0; i1 < 12; i1++)
            {
                data[i1] = 0.0;
            }
            SystemName = "";
        }
    }
} // EndClass WWDatas
