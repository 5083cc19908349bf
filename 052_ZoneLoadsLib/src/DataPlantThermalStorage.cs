/*
 * Holds a plant's thermal-storage settings: a priority and four values laid out as PTSIndices.
 */
namespace ZoneLoadsLib
{
    public class DataPlantThermalStorage
    {
        public string PlantName;
        public int Priority;
        public double[] Value = new double[4];

        public DataPlantThermalStorage()
        {
            PlantName = "";
            // Both constructors set the same fixed defaults for slots 0 and 1, zero for slots 2
            // and 3, and a Priority of 0.
            Value[0] = 0.1762939;
            Value[1] = 0.25591050000000004;
            Value[2] = 0;
            Value[3] = 0;
            Priority = 0;
        }

        public DataPlantThermalStorage(ref string newname)
        {
            PlantName = newname;
            Value[0] = 0.1762939;
            Value[1] = 0.25591050000000004;
            Value[2] = 0;
            Value[3] = 0;
            Priority = 0;
        }
    }
}
