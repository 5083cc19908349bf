/*
 * Plain record of inputs for internal static pressure: public fields only, with no logic.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class ISPInputs
    {

        public int lCfm;
        public int lOaCFM;
        public int lRaCFM;
        public string sCabinet;
        public string sCabFlow;
        public string sReturnPosition;
        public string s1A;
        public string sFiltercodeA;
        public string sFiltercodeB;
        /// <summary>
        /// s100percentOA is a short, not a string.
        /// </summary>
        public short s100percentOA;

    }
}
