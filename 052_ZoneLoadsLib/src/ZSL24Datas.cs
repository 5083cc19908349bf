/*
 * Holds 24 values, one per hour, all set to zero on construction.
 */
namespace ZoneLoadsLib
{
    public class ZSL24Datas // StartClass ZSL24Datas Structure
    {
        public double[] data = new double[24];
        public ZSL24Datas()
        {
            for (int i = 0; i < 24; i++)
            {
                data[i] = 0;
            }
        }
    }
} // EndClass ZSL24Datas
