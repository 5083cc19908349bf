/*
 * Mutable record of coil geometry and options: public fields only, no logic; numbers start at 0
 * and strings at null until a caller sets them.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class CoilGeometry
    {
        /// <summary>
        /// The trailing tag on these three fields is left as written.
        /// </summary>
        public string sCircuitry; //WattValueFPI
        public short iCircuitQty; //WattValueFPI
        public short iFPI; //WattValueFPI
        public short iRD;
        public short iTH;
        public float nFaceArea;
        public float nFH;
        public float nFinThk;
        public float nFL;
        public float ntubeWallThk;
        public float nHeadL;
        public float nHeadD;
        public float nHeadC;
        public float nRfo;
        public string sCoilApp;
        public string sCoilPatCode;
        public string sFinMaterial;
        public string sFinTreat;
        public string sRifledTubing;
        public string sWantARICert;
        public string sFlowType;
        public string ConnectSZ;
        /// <summary>
        /// iSysQty is declared float despite its prefix, so a fractional quantity is stored as
        /// given.
        /// </summary>
        public float iSysQty;
    }
}
