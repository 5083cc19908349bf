/*
 * Holds one boiler's settings: its number, its fuel type and four values laid out as PIBPIndices.
 */
namespace ZoneLoadsLib
{
    public class DataPlantIndBlrPar
    {
        public string PlantName;
        public int BoilerNum;
        public int fuelType;
        public double[] Value = new double[4];

        public DataPlantIndBlrPar()
        {
            PlantName = "";
            BoilerNum = 0;
            // fuelType 0 is the only value HasAllElectricBoilers accepts, so a new boiler passes
            // that test until its fuel type is changed.
            fuelType = 0;
            Value[0] = 1;
            Value[1] = 0.001;
            Value[2] = 1;
            Value[3] = 0;
        }

        /// <summary>
        /// This constructor is private, so only the parameterless one is available outside this
        /// class.
        /// </summary>
        private DataPlantIndBlrPar(ref string newname)
        {
            PlantName = newname;
            BoilerNum = 0;
            fuelType = 0;
            Value[0] = 1;
            Value[1] = 0.001;
            Value[2] = 1;
            Value[3] = 0;
        }
    }
}
