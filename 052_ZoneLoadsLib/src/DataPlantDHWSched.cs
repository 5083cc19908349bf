/*
 * Holds a named 2-by-12 grid of values: 24 cells, the same count as the PDHWIndices members.
 */
namespace ZoneLoadsLib
{
    public class DataPlantDHWSched
    {
        public string PlantName;
        public double[,] Value = new double[2,12];

        public DataPlantDHWSched()
        {
            PlantName = "";
            // Both constructors explicitly zero every cell, which is the state a new double array
            // already has.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    Value[j,i] = 0;
                }
            }
        }

        public DataPlantDHWSched(ref string newname)
        {
            PlantName = newname;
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
