/*
 * Plain record of one system's index, coil and supply-fan values.
 */
namespace ZoneLoadsLib
{
    public class SSTDatas
    {
        public int systemindex;
        public double floorcoiltemp;
        public double supplyfantotalpressure;
        public double supplyfanefficiency;
        public int coiltype;
    }
}
