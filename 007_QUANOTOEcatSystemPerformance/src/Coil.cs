/*
 * Plain data holder for one coil: public fields only, with no methods and no checks, so every
 * value stays 0 or null until a caller sets it.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class Coil
    {
        /// <summary>
        /// The four circuit counts are separate from i_CoilCkt, and nothing here keeps them
        /// consistent with it.
        /// </summary>
        public short i_Ckt1;
        public short i_Ckt2;
        public short i_Ckt3;
        public short i_Ckt4;
        public short i_CoilCkt;
        public short i_FPI;
        public short i_Rows;
        public double n_FaceArea;
        public double n_FH;
        public double n_FinThk;
        public string s_FinMat;
        public double n_FL;
        public double n_WallThk;
        public string s_CoilType;
        public string s_model;
        public string s_Rifled;
        public string s_Split;
        public string s_TubeOD;
        public string s_TR;
        public short i_TH;
        public double n_HeadC;
        public double n_HeadD;
        public double n_HeadL;
    }
}
