/*
 * Holds a named 2-by-12 grid of values that starts at zero.
 */
namespace ZoneLoadsLib
{
    public class DataPlantMiscElecSched
    {
        public string PlantName;
        public double[,] Value = new double[2,12];

        /// <summary>
        /// This constructor is private, so outside code must pass a name through the ref string
        /// constructor.
        /// </summary>
        private DataPlantMiscElecSched()
        {
            PlantName = "";
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    Value[j,i] = 0;
                }
            }
        }

        public DataPlantMiscElecSched(ref string newname)
        {
            PlantName = newname;
            // Zeroes every cell, which is the state a new double array already has.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    Value[j,i] = 0;
                }
            }
        }
    }
}
