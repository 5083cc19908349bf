/*
 * Mutable record of system output values: public fields with no methods. Numbers start at 0 and
 * every reference field starts null, including the three FanOutput slots and the array fields, so
 * callers must assign them before reading their members. Totals and per-circuit values are stored
 * side by side with no code linking them.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class SystemLV
    {

        public short i_FanQty;
        public short i_FanRPM;
        public double n_FanBHP;
        /// <summary>
        /// i_PwrRtrnFanRPM is a double despite its prefix, whereas i_FanRPM is a short.
        /// </summary>
        public double i_PwrRtrnFanRPM;
        public double n_PwrRtrnFanBHP;
        public double n_ISPNewEconomizer;
        public double n_ISPNewEvap;
        public double n_ISPNewFilter;
        public double n_ISPNewHeating;
        public double n_ISPNewHeatWheel;
        public double n_ISPNewReHeat;
        public double n_ISPNewWaterCoil;
        public double n_LatentCapacity;
        public double n_MotorHP;
        public double n_SystemLatDB;
        public double n_SystemLatWB;
        public double n_SystemLatDBNet;
        public double n_SystemLatWBNet;
        public double n_EvapSuctionTemp;
        public double n_QTGross;
        public double n_QSGross;
        /// <summary>
        /// n_BtuhPerCKT and s_StdMotorDrives are null until assigned, and their length is up to the
        /// caller.
        /// </summary>
        public double[] n_BtuhPerCKT;
        public double n_QTNet;
        public double n_QSNet;
        public string[] s_StdMotorDrives;
        public double n_TSP;
        public double n_MotorHeat;
        public double n_EvapWatts;
        public double n_CompWatts;
        /// <summary>
        /// The four per-compressor watt fields are stored apart from n_CompWatts, and nothing here
        /// keeps n_CompWatts equal to their sum.
        /// </summary>
        public double n_Comp1Watts;
        public double n_Comp2Watts;
        public double n_Comp3Watts;
        public double n_Comp4Watts;
        public double n_Ckt1Q;
        public double n_Ckt2Q;
        public double n_Ckt3Q;
        public double n_Ckt4Q;
        public double n_CompAmps;
        public double n_CompEER;
        /// <summary>
        /// v_GraphSets is typed object, so a reader must cast it to the type the writer stored.
        /// </summary>
        public object v_GraphSets;
        public double n_WattsBtuh;
        public double n_CondTemp;
        public double n_Suction;
        public double n_SuctionCkt;
        public double n_SuctionCkt1;
        public double n_SuctionCkt2;
        public double n_SuctionCkt3;
        public double n_SuctionCkt4;
        public double n_CTCkt1;
        public double n_CTCkt2;
        public double n_CTCkt3;
        public double n_CTCkt4;
        public double n_LVWaterTemp1;
        public double n_LVWaterTemp2;
        public double n_LVWaterTemp3;
        public double n_LVWaterTemp4;
        public double n_CompFLA;
        public double n_Comp2FLA;
        public double n_Comp3FLA;
        public double n_PlenumDP;
        public double n_ScreenDP;

        public double n_EaDB;
        public double n_EaWB;

        /// <summary>
        /// The fan slots start null; reading u_SupplyFan.iCFM before a FanOutput is assigned throws
        /// NullReferenceException.
        /// </summary>
        public FanOutput u_SupplyFan;
        public FanOutput u_ReturnFan;

        public FanOutput u_ReturnFan_2;
        public string i_Fan_id;

        public double n_EvapCoilFA;
        public double n_EvapCoilFV;
        public double n_EvapCoil2FA;
        public double n_EvapCoil2FV;
        public double n_EvapCoilTotalFA;
        public double n_EvapCoilTotalFV;

        /// <summary>
        /// n_EvapRows is a short despite its prefix.
        /// </summary>
        public short n_EvapRows;
        public double n_AppEER;
        public double n_CondEER;
        public double n_WCCWaterPD;
        public double n_WCCWaterTemp;
        public double n_WaterFPS;
        public short i_FPI;
        public double n_ARIAmbientEER;
        public double n_WattsCycling;
        public double n_FlowConstant;
        public double n_NewCondCFMRatio;
        public short i_TurboCorQtyOn;
        public double n_CondBHP;
        // circuit condenser airflow
        public double n_CondACFM;
        /// <summary>
        /// The per-circuit airflow fields are stored apart from n_CondACFM, and nothing here keeps
        /// them consistent with it.
        /// </summary>
        public double n_CondVel;
        public double n_CondACFMCkt1;
        public double n_CondACFMCkt2;
        public double n_CondACFMCkt3;
        public double n_CondACFMCkt4;
        public double n_Ckt1DesignTHRpDEG;
        public double n_Ckt2DesignTHRpDEG;
        public double n_EffCkt1;
        public double n_EffCkt2;
    }
}
