/*
 * Holds a plant's two cost values and three utility codes, one code per PURSIndices entry.
 */
namespace ZoneLoadsLib
{
    public class DataPlantCosts
    {
        public string PlantName;
        public double[] Value = new double[2];
        public string[] UtilityCode = new string[3];
        public ElectricDemandDatas edd = new ElectricDemandDatas();

        /// <summary>
        /// Leaves PlantName and the three codes null. Initialize sets the codes to empty strings
        /// and zeroes both cost values.
        /// </summary>
        public DataPlantCosts()
        {
        }

        public DataPlantCosts(ref string newname)
        {
            PlantName = newname;
        }

        public void Initialize(ref string newName)
        {
            PlantName = newName;
            Value[0] = 0;
            Value[1] = 0;
            UtilityCode[0] = "";
            UtilityCode[1] = "";
            UtilityCode[2] = "";
        }
    }
}
