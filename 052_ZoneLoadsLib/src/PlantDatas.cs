/*
 * Aggregates one plant's chillers, boilers, schedules, thermal storage, costs, system connections
 * and counters. Each part is built with its own parameterless constructor, so names stay empty
 * until SetName copies one name into every part that has a name field. InOut, PtoS and the
 * multipliers are each sized for 50 systems.
 */
namespace ZoneLoadsLib
{
    public class PlantDatas
    {
        public string PlantName;
        public int nSystems;
        public int[] InOut = new int[50];
        public DataPlantChillers dpChillers = new DataPlantChillers();
        public DataPlantBoilers dpBoilers = new DataPlantBoilers();
        public DataPlantSchedules dpAllSchedules = new DataPlantSchedules();
        public DataPlantThermalStorage dpThermalStorage = new DataPlantThermalStorage();
        public DataPlantCosts dpCosts = new DataPlantCosts();
        public PlanttoSystemConnections PtoS = new PlanttoSystemConnections();
        public DataPlantSystemParms dpParms = new DataPlantSystemParms();

        /// <summary>
        /// Repeats values the part constructors already set: zero counts, no thermal storage and
        /// multipliers of 1.
        /// </summary>
        public PlantDatas()
        {
            PlantName = "";
            dpParms.nSystems = 0;
            dpParms.nChillers = 0;
            dpParms.nBoilers = 0;
            dpChillers.nChillers = 0;
            dpBoilers.nBoilers = 0;
            dpParms.HasThermalStorage = false;
            for (int i = 0; i < 50; i++)
            {
                dpParms.Multiplier[i] = 1;
            }
        }

        /// <summary>
        /// Stores the name only on this object. The nested parts keep their empty names until
        /// SetName is called.
        /// </summary>
        public PlantDatas(ref string newname)
        {
            PlantName = newname;
            dpParms.nSystems = 0;
            dpParms.nChillers = 0;
            dpParms.nBoilers = 0;
            dpChillers.nChillers = 0;
            dpBoilers.nBoilers = 0;
            dpParms.HasThermalStorage = false;
            for (int i = 0; i < 50; i++)
            {
                dpParms.Multiplier[i] = 1;
            }
        }

        /// <summary>
        /// Renames every part that has a name field, including all ten chiller and boiler slots
        /// whether or not they are in use. dpParms and PtoS have no name field and are left
        /// untouched.
        /// </summary>
        public void SetName(string newName)
        {
            PlantName = newName;
            dpChillers.PlantName = newName;
            dpChillers.ChillerPlant.PlantName = newName;
            dpChillers.Sched.SystemName = newName;
            int i;
            // The bound of 10 matches the lengths of the IndChiller and IndBoiler arrays.
            for (i = 0; i < 10; i++)
            {
                dpChillers.IndChiller[i].PlantName = newName;
                dpChillers.IndChiller[i].chDrive.PlantName = newName;
                dpChillers.IndChiller[i].chHeatRej.PlantName = newName;
            }
            dpBoilers.PlantName = newName;
            dpBoilers.BoilerPlant.PlantName = newName;
            for (i = 0; i < 10; i++)
            {
                dpBoilers.IndBoiler[i].PlantName = newName;
            }
            dpAllSchedules.PlantName = newName;
            dpAllSchedules.Chiller.SystemName = newName;
            dpAllSchedules.Boiler.SystemName = newName;
            // doubleSchedules keeps its name in theName rather than in PlantName or SystemName.
            dpAllSchedules.MiscElectric.theName = newName;
            dpAllSchedules.DomesticHW.theName = newName;
            dpThermalStorage.PlantName = newName;
            dpCosts.PlantName = newName;
        }
    }
}
