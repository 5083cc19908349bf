/*
 * Holds plant-wide boiler settings: a name, a part-load flag and six numeric slots in PBPIndices
 * order. Both constructors fill in the same defaults.
 */
namespace ZoneLoadsLib
{
    public class DataPlantBlrPlt
    {
        public string PlantName;
        public bool NeedsPartLoad;
        public double[] Value = new double[6];

        public DataPlantBlrPlt()
        {
            PlantName = "";
            // Slots 0 and 1 start at 1040000, and slots 2 to 5 start at zero.
            Value[0] = 1040000;
            Value[1] = 1040000;
            Value[2] = 0;
            Value[3] = 0;
            Value[4] = 0;
            Value[5] = 0;
            NeedsPartLoad = true;
        }

        public DataPlantBlrPlt(ref string newname)
        {
            PlantName = newname;
            Value[0] = 1040000;
            Value[1] = 1040000;
            Value[2] = 0;
            Value[3] = 0;
            Value[4] = 0;
            Value[5] = 0;
            NeedsPartLoad = true;
        }
    }
}
