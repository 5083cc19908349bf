/*
 * Plain record of a coil's operating and fluid values, built only from public fields with no
 * behavior. Nothing is computed or validated here, so a reader gets 0, null or false for anything
 * no caller has written. Several names also appear in CoilGeometry, but the two classes share no
 * storage.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class CoilProperty
    {
        public short iTubeQty;
        public float nkf;
        public float nFD;
        public float nAcfm;
        public float nscfm;
        public float nAirvelocity;
        public float nAirPd;
        public float nCoilWeight;
        public float nCondensate;
        public float nAsubP;
        public float nAsubS;
        public float ndensity;
        public float nEatDb;
        public float nEatWb;
        public float nEntFluidTemp;
        public float nEvapTemp;
        public float nCondensingTemp;
        public float nTr;
        /// <summary>
        /// iEvapSuperHeat (short) and nEvapSuperHeat (float) are independent fields, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public short iEvapSuperHeat;
        public float nEvapSuperHeat;
        public float nCondSubcool;
        public float nFaceArea;
        public float nWSubW;
        public float nMass;
        public float nmAssvel;
        public float nRefrigPD;
        public float nFluidPd;
        public float nFluidTubeVel;
        public float nFluidHConnVel;
        public float nFluidHeadVel;
        /// <summary>
        /// nQFudgeFactor starts at 0 like every number here, not at 1, so it must be set before it
        /// is used as a multiplier.
        /// </summary>
        public float nQFudgeFactor;
        public float nGpm;
        public float nLatentHeat;
        public float nLatDB;
        public float nLatWB;
        public float nLvgFluidTemp;
        public float nPercentGly;
        public float npercentwet;
        public float nQS;
        public float nQT;
        public float nSpecificHeat;
        public float nSteamPressure;
        public float nSteamTemp;
        public float nThermalCond;
        public float nViscosity;
        public string sRefrigerant;
        public string sGlycol;
        public float nRefInletTemp;
        public float nRefOutletTemp;
        public short iSectionQty;
        public float nRefQuality;
        public int iAltitude;
        /// <summary>
        /// iRD and iFPI are copies separate from the same-named fields in CoilGeometry and are not
        /// synchronized with them.
        /// </summary>
        public short iRD;
        public short iFPI;
        public short iCoilQty;
        public float nFV;
        public string sFluidType;
        public float nFluidWeight;
    }
}
