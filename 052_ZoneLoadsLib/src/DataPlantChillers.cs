/*
 * Groups up to ten chiller records with plant-level chiller settings, part-load tables and a
 * schedule. Constructors set PlantName before calling SetupIndChillers, so each chiller and its
 * drive and heat-rejection parts receive that name. TotalHeatRejection then averages over the
 * first nChillers entries.
 */
namespace ZoneLoadsLib
{
    public class DataPlantChillers
    {
        public string PlantName;
        public int nChillers;
        public DataPlantIndChlPar[] IndChiller = new DataPlantIndChlPar[10];
        public DataPlantChlPltPar ChillerPlant = new DataPlantChlPltPar();
        public DataSysDXPLRtables DXPLRatios = new DataSysDXPLRtables();
        public DataSysSchedules Sched = new DataSysSchedules();

        public DataPlantChillers()
        {
            PlantName = "";
            SetupIndChillers();
            nChillers = 0;
        }

        public DataPlantChillers(ref string newname)
        {
            PlantName = newname;
            SetupIndChillers();
            nChillers = 0;
        }

        /// <summary>
        /// Replaces all ten chiller slots with fresh records numbered 0 to 9, discarding any
        /// earlier settings.
        /// </summary>
        public void SetupIndChillers()
        {
            for (int i = 0; i < 10; i++)
            {
                IndChiller[i] = new DataPlantIndChlPar();
                IndChiller[i].ChillerNum = i;
                IndChiller[i].PlantName = PlantName;
                IndChiller[i].chDrive.PlantName = PlantName;
                IndChiller[i].chHeatRej.PlantName = PlantName;
            }
        }

        /// <summary>
        /// Returns the mean of each active chiller's HeatRejTotal, weighted by its Value[1].
        /// Example: totals 0.03 and 0.06 with weights 100 and 300 give (3 + 18) / 400 = 0.0525.
        /// </summary>
        public double TotalHeatRejection()
        {
            double total = 0;
            double capacity = 0;
            for (int i = 0; i < nChillers; i++)
            {
                total = total + IndChiller[i].HeatRejTotal() * IndChiller[i].Value[1];
                capacity = capacity + IndChiller[i].Value[1];
            }
            // A zero total weight is replaced so the division is never by zero. With no active
            // chillers the result is 0 / 0.001 = 0.
            if (capacity == 0) capacity = 0.001;
            return total / capacity;
        }
    }
}
