/*
 * Mutable bag of system input values, holding public fields with no methods. Numbers start at 0,
 * strings at null and bools at false. Every array field stays null until a caller assigns one, and
 * this class sets no length for them. Several names echo fields in SystemLV, but the two classes
 * share no storage.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class SystemEC
    {

        /// <summary>
        /// The altitude start, finish and step fields are shorts, so each is limited to 32767;
        /// nothing here checks that the step is nonzero or that start comes before finish.
        /// </summary>
        public short i_AltitudeStart;
        public short i_AltitudeFinish;
        public short i_AltitudeBy;
        public short i_Altitude;
        public int l_TotalCFM;
        public double n_CondACFM;
        public double n_CondEatDB;
        public double n_CondEatWB;
        public double n_CondStep;
        public double n_CT;
        public double n_DischargeLoss;
        public double n_ReVDisLoss;
        public double n_ESPUserInput;
        public double n_ET;
        public double n_BtuAdj;
        public double n_EvapEatDB;
        public double n_EvapEatWB;
        public double n_ACFMEvap;
        public double n_ACFMEvap2;
        public double n_EvapStep;
        public double n_ISPEconomizer;
        public double n_ISPFilter;
        public double n_ISPHeating;
        public double n_ISPReHeat;
        public double n_ISPEvap;
        public double n_ISPHeatWheel;
        public double n_ISPReturn;
        public double n_ISPReturn_2;
        public double n_ISPWaterCoil;
        public double n_ISP;
        public double n_SPDirt;
        public double n_SPEx;
        public double n_EntFluidTemp;
        public string s_EntFluidType;
        public double n_EntEvapGPM;
        public double n_EntGPM;
        public double n_GlyPercent;
        public bool b_HalfCkt;
        public short i_FPI;
        public string s_VoltCode; // in 460, C - data acess: T3 variable
        /// <summary>
        /// These arrays are null until assigned, so indexing them first throws
        /// NullReferenceException; their length is whatever the caller allocates.
        /// </summary>
        public double[] n_MultEatDB;
        public double[] n_MultEatWB;
        public double[] n_MultEatDBCond;
        public double[] n_MultEatWBCond;
        public double[] n_MultEvapACFM;
        public double n_SuctionLoss;
        public double n_ReVSucLoss;
        public double n_TolerancePercent;
        public double n_LatentCapacity;
        public double n_Sys2Calc;
        public double n_CondFARatio;
        public double n_EvapFARatio;
        public double n_InletFA;
        public string s_FanPosition;
        public double n_EvapBypass;
        public int i_RaCFM;
        public int i_ExCFM;
        public bool b_InletVane;
        public bool b_DblInlet;
        public double n_Hp;
        public string s_Cabinet;
        public string s_ReturnExhaust;
        public bool b_Return_2;
        public string s_LinedInsulationType;
        public string s_UnLinedInsulationType;
        public double n_DischargeLinedLength;
        public double n_DischargeUnLinedLength;
        public double n_ReturnLinedLength;
        public double n_ReturnUnLinedLength;
        public string s_FilterA;
        public string s_FilterB;
        public string S_SoundTrap;
        public short i_Voltage;
        public string s_Refrigerant;
        public double n_PLR;
        public double n_SixPLR;
        public double n_IPLVQTotal;
        public double n_CondMult; // adjusts design cond temp
        public bool b_SubCool;
        public double n_CompCap;
        public string S_WSE_CoilPN;
        public short i_WSE_CoilQty;
        public double n_ChillerSetLVTemp; // data input
        /// <summary>
        /// b_CompressorOn is null until assigned, and its length is not tied to the four-circuit
        /// fields in SystemLV.
        /// </summary>
        public bool[] b_CompressorOn;

    }
}
