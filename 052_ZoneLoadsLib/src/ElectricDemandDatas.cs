/*
 * Holds a 12×3×24 integer peak-setting grid, which the constructor zeroes, and a ratename that the
 * constructor leaves null.
 */
namespace ZoneLoadsLib
{
    public class ElectricDemandDatas
    {
        public ElectricDemandDatas()
        {
            for (int i = 0; i < 12; i++)
                for (int j = 0; j < 3; j++)
                    for (int k = 0; k < 24; k++)
                        PeakSetting[i, j, k] = 0;
        }
        public string ratename;
        public int[,,] PeakSetting = new int[12, 3, 24];
    }
}
