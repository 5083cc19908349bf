/*
 * Plain record of heat wheel inputs: public fields with no logic, so each value is 0 or null until
 * set.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class HWInput
    {
        public double nRADB;
        public double nRAWB;
        public int iSACFM;
        public int iRACfm;
        public double nOADB;
        public double nOAWB;
        public int iOACFM;
        public int iOABypass;
        public double nEXDB;
        public double nEXWB;
        public double nExRH;
        public int iExBypass;
        public string sWheelType;
        public string sCabinet;
        /// <summary>
        /// iAltitude is a short, so it holds at most 32767.
        /// </summary>
        public short iAltitude;
        public string sAlternate;
        public double nraBypass;
        public string sHW_Code;
        public string sHW_Volt;
    }
}
