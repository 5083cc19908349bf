/*
 * Holds a 2 by 12 grid of values, twelve in each of two rows, all zeroed on construction.
 */
namespace ZoneLoadsLib
{
    public class ZSLDatas // StartClass ZSLDatas Structure
    {
        public double[,] data = new double[2, 12];

        public ZSLDatas()
        {
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    data[i, j] = 0;
                }
            }
        }
    }
} // EndClass ZSLDatas
