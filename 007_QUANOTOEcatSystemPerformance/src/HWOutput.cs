/*
 * Mutable record of heat wheel results, holding public fields with no methods. Most quantities
 * come in pairs, a value and a twin with the _DEF suffix, and nothing here ties the two together.
 * The effectiveness and rating fields at the end are likewise set only by callers.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class HWOutput
    {
        public double nTQc;
        public double nTQcs;
        /// <summary>
        /// The latent fields nTQcl, nTQcl_DEF, nTQhl and nTQhl_DEF are int while their sibling
        /// totals are double, so storing a computed double into them needs an explicit conversion
        /// that loses any fraction.
        /// </summary>
        public int nTQcl;
        public double nTQc_DEF;
        public double nTQcs_DEF;
        public int nTQcl_DEF;
        public double nTQh;
        public double nTQhs;
        public int nTQhl;
        public double nTQh_DEF;
        public double nTQhs_DEF;
        public int nTQhl_DEF;
        public double nMADB;
        public double nMAWB;
        public double nMAW;
        public double nMARH;
        public double nMADB_DEF;
        public double nMAWB_DEF;
        public double nMAW_DEF;
        public double nMARH_DEF;
        public double nTMADB;
        public double nTMAWB;
        public double nTMAW;
        public double nTMARH;
        public double nTMADB_DEF;
        public double nTMAWB_DEF;
        public double nTMAW_DEF;
        public double nTMARH_DEF;
        public double nTADB;
        public double nTAWB;
        public double nTAW;
        public double nTARH;
        public double nTADB_DEF;
        public double nTAWB_DEF;
        public double nTAW_DEF;
        public double nTARH_DEF;
        public double nLADB;
        public double nLAWB;
        public double nLAW;
        public double nLRH;
        public double nOADB;
        public double nOAWB;
        public double nOAW;
        public double nORH;
        public int iXaCFM;
        public double nXaDB;
        public double nXaWB;
        public double nXAW;
        public double nXRH;
        public int iCFMsa;
        public int iCFMoa;
        public int iCFMra;
        public int iCFMr;
        public double nRAW;
        public int iMACFM;
        public int iOABypassTotal;
        public double nDP;
        public double nDpEx;
        public int iExBypassTotal;
        public string sWheelID;
        /// <summary>
        /// nWheelQty is a short despite its prefix.
        /// </summary>
        public short nWheelQty;
        public short iVoltage;
        public double nHP;
        public double nFLA;
        public string sError;
        public bool bBypass;
        public int iRPM;
        public int iPhase;
        /// <summary>
        /// The explicit false is the same as the default.
        /// </summary>
        public bool bIsFrosting = false;
        public double SummerTotalEffectiveness;
        public double SummerSensibleEffectiveness;
        public double SummerLatentEffectiveness;
        public double WinterTotalEffectiveness;
        public double WinterSensibleEffectiveness;
        public double WinterLatentEffectiveness;

        //
        // testing ISP
        //

        public double EATR;
        public double OACF;

        public double nRatedAirflowSCFM;
        public double nPurgeAngle;

        /// <summary>
        /// sSoftwareVersion is a double despite its prefix, so it cannot hold a dotted version
        /// string.
        /// </summary>
        public double sSoftwareVersion;
    }
}
