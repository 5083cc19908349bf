/*
 * Holds a named 2-by-12 grid of values with matching per-cell lower and upper bounds. The
 * parameterless constructor, which DataPlantSchedules uses, gives every cell the value 50 within 0
 * to 100.
 */
namespace ZoneLoadsLib
{
    public class doubleSchedules
    {
        public string theName;
        /// <summary>
        /// Value, dMin and dMax share the same indexes, so cell [j,i] of each array describes one
        /// entry.
        /// </summary>
        public double[,] Value = new double[2,12];
        public double[,] dMin = new double[2,12];
        public double[,] dMax = new double[2,12];

        public doubleSchedules()
        {
            theName = "";
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    dMin[j,i] = 0;
                    dMax[j,i] = 100;
                    Value[j,i] = 50;
                }
            }
        }

        public doubleSchedules(ref string newname, double min, double max, double start1, double start2)
        {
            min = 0;
            max = 99999999;
            start1 = 0;
            start2 = 0;
            int k, j;

            double[] D = new double[2];
            theName = newname;
            D[0] = start1;
            D[1] = start2;
            for (k = 0; k < 2; k++)
            {
                for (j = 0; j < 12; j++)
                {
                    dMin[k,j] = min;
                    dMax[k,j] = max;
                    Value[k,j] = D[1];
                }
            }
        }
    }
}
