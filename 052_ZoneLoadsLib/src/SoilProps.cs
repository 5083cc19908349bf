/*
 * Holds soil diffusivity, conductivity and a grid of mean ground temperatures.
 */
namespace ZoneLoadsLib
{
    public class SoilProps
    {
        public double diffusivity;
        public double conductivity;
        public double[,] meangroundtemps = new double[3,12]; // dimension for the three periodics and twelve months

        /// <summary>
        /// Copies cell by cell, so this object keeps its own array instead of sharing the input's.
        /// A null input throws NullReferenceException.
        /// </summary>
        public void equatesoilprops(SoilProps input)
        {
            diffusivity = input.diffusivity;
            conductivity = input.conductivity;
            for (int i1 = 0; i1 < 3; i1++)
            {
                for (int i2 = 0; i2 < 12; i2++) meangroundtemps[i1,i2] = input.meangroundtemps[i1,i2];
            }
        }
    }
}
