/*
 * Holds five partition values plus heat-gain and heat-loss flags; new instances start at 1, 1,
 * 0.01, 0, 0 with both flags 0.
 */
namespace ZoneLoadsLib
{
    public class ZPnDatas // StartClass ZPnDatas
    {
        public double[] Value = new double[5];
        public int HeatGainFlag;
        public int HeatLossFlag;
        public ZPnDatas()
        {
            Value[0] = 1;
            Value[1] = 1;
            Value[2] = 0.0100;
            Value[3] = 0;
            Value[4] = 0;
            HeatGainFlag = HeatLossFlag = 0;
        }
    }
} // EndClass ZPnDatas
