/*
 * Groups up to ten individual boiler records with one plant-level record. nBoilers says how many
 * leading IndBoiler entries are in use, and HasAllElectricBoilers reads only those.
 */
namespace ZoneLoadsLib
{
    public class DataPlantBoilers
    {
        public string PlantName;
        public DataSysSchedules Sched;
        public int nBoilers;
        public DataPlantIndBlrPar[] IndBoiler = new DataPlantIndBlrPar[10];
        public DataPlantBlrPlt BoilerPlant = new DataPlantBlrPlt();

        public DataPlantBoilers()
        {
            // All ten slots are created and numbered 0 to 9 up front, so callers never meet a null
            // entry, whatever nBoilers is.
            for (int i = 0; i < 10; i++)
            {
                IndBoiler[i] = new DataPlantIndBlrPar();
                IndBoiler[i].BoilerNum = i;
                IndBoiler[i].PlantName = "";
            }
            PlantName = "";
            nBoilers = 0;
        }

        public DataPlantBoilers(ref string newname)
        {
            for (int i = 0; i < 10; i++)
            {
                IndBoiler[i] = new DataPlantIndBlrPar();
                IndBoiler[i].BoilerNum = i;
                IndBoiler[i].PlantName = newname;
            }
            PlantName = newname;
            nBoilers = 0;
        }

        /// <summary>
        /// Returns false at the first active boiler whose fuelType is nonzero. With nBoilers of 0
        /// the loop never runs and the result is true. An nBoilers above 10 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public bool HasAllElectricBoilers()
        {
            for (int i = 0; i < nBoilers; i++)
            {
                if (IndBoiler[i].fuelType != 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
