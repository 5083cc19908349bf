/*
 * Bundles a plant's chiller and boiler schedules with two doubleSchedules grids. HasChiller and
 * HasBoiler are integers that start at 0.
 */
namespace ZoneLoadsLib
{
    public class DataPlantSchedules
    {
        public string PlantName;
        public int HasChiller;
        public int HasBoiler;
        public DataSysSchedules Chiller = new DataSysSchedules();
        public DataSysSchedules Boiler = new DataSysSchedules();
        /// <summary>
        /// Built with the parameterless doubleSchedules constructor, so each cell starts at 50
        /// within 0 to 100 and theName stays empty until PlantDatas.SetName runs.
        /// </summary>
        public doubleSchedules MiscElectric = new doubleSchedules();
        public doubleSchedules DomesticHW = new doubleSchedules();

        public DataPlantSchedules(ref string newname)
        {
            PlantName = newname;
        }

        public DataPlantSchedules()
        {
            PlantName = "";
        }
    }
}
