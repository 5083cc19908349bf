/*
 * Holds one chiller's settings together with its own schedule, heat-rejection and drive records.
 * HeatRejTotal is read straight from the heat-rejection record.
 */
namespace ZoneLoadsLib
{
    public class DataPlantIndChlPar
    {
        public string PlantName;
        public int ChillerNum;

        public WWDatas WWSched = new WWDatas();
        public DataPlantHeatRej chHeatRej = new DataPlantHeatRej();
        public DataPlantDrivePar chDrive = new DataPlantDrivePar();
        public bool HeatRecChiller;
        public int chillerType;
        public int compressortype;
        public double[] Value = new double[3];

        public DataPlantIndChlPar()
        {
            PlantName = "";
            Initialize();
        }

        public DataPlantIndChlPar(ref string newname)
        {
            PlantName = newname;
            Initialize();
        }

        /// <summary>
        /// Resets ChillerNum to 0, which is why DataPlantChillers assigns the number after
        /// construction. PlantName, compressortype and the nested records are left unchanged.
        /// </summary>
        public void Initialize()
        {
            ChillerNum = 0;
            chillerType = 0;
            Value[0] = 1;
            // The nonzero default in Value[1] keeps each chiller's weight in TotalHeatRejection
            // above zero.
            Value[1] = 0.001;
            Value[2] = 0.1;
            HeatRecChiller = false;
        }

        public double HeatRejTotal()
        {
            return chHeatRej.HeatRejTotal();
        }
    }
}
