/*
 * Mutable result record for one fan selection: public fields with no logic. The only initialized
 * members are the two nine-slot arrays; everything else starts at 0, null or false until a caller
 * fills it.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class FanOutput
    {

        /// <summary>
        /// Each instance gets its own zero-filled nine-element array, so writers must stay within
        /// indexes 0 to 8.
        /// </summary>
        public double[] nLWCI = new double[9];

        public double[] nLWCO = new double[9];

        public string sFanID;

        public double nFanDia;

        public double nNewWidth;

        public double nNewWidthPct;

        public short iNewRPM;

        public double nNewBHP;

        public double nNewFanEff;

        public double nSpBase;

        public int iCFMBase;

        public short iFanQty;

        public short iVFDQty;

        public short iMtrRPM;

        public double nMtrHP;

        public string sMtrVolt;

        public string sMtrCasing;

        public double nMtrEff;

        public string sMtrEff;

        /// <summary>
        /// nMtrBypass holds a string despite its prefix.
        /// </summary>
        public string nMtrBypass;

        public string sMtrFrame;

        public string sMtrWR2;

        /// <summary>
        /// sMtrFLA is a double despite its prefix, while FanOutputData.MtrFLA is a string, so
        /// moving the value between the two classes needs a parse or format step.
        /// </summary>
        public double sMtrFLA;

        public double nPlenumDP;

        public double nScreenDP;

        public double nReliefDSp; // relief damper pressure drop

        public double nBackDraftSP;

        public int iCFM;

        public double nTSP;

        public double nTotalSP;

        public bool bVFD;

        public string sFanCode;

        public string sMotorCode;

        public string sFanDamper;

        public double nCFM_Error;

        public double nBeltLoss;

        public string sAllData;

        // 
        // testing system performance redesign
        //

        public bool bAutoRun;

        public bool bFIVFD;

        public string sVFDinstall;

        public double BlowerWeight;

        public double MotorWeight;

        public bool bShaftGrounding; // controls shaft grounding when the fan selector runs internally

        public bool bUseExhaustFanFLA; // lets exhaust fan programs override the FLA to support differential fan programs
    } // class
} // nameSpace
