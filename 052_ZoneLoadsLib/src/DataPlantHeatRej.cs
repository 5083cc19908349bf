/*
 * Keeps heat-rejection settings for one chiller. SetHeatRejType picks a row of a fixed 4-by-4
 * table by type and scales it into KWTonValue, and HeatRejTotal sums three of those entries. Until
 * Initialize or SetHeatRejType runs, KWTonValue is all zeros and the total is 0.
 */
namespace ZoneLoadsLib
{
    public class DataPlantHeatRej
    {
        public string PlantName;
        public int heatrejType;
        public double[] Value = new double[4];
        public double[] KWTonValue = new double[4];

        public DataPlantHeatRej()
        {
        }

        public DataPlantHeatRej(ref string newname)
        {
        }

        public void Initialize(ref string newname, int newType)
        {
            PlantName = newname;
            Value[0] = 65;
            Value[1] = 110;
            Value[2] = 33;
            Value[3] = 33;
            // Setting -1 first guarantees the type differs from newType, so the next call
            // recomputes KWTonValue even when the type is unchanged.
            heatrejType = -1;
            SetHeatRejType(newType);
        }

        /// <summary>
        /// newType must be 0 to 3; any other value throws IndexOutOfRangeException once it differs
        /// from the stored type. Example: type 1 gives KWTonValue[1] = 0.284345 × 0.07 =
        /// 0.01990415.
        /// </summary>
        public void SetHeatRejType(int newType)
        {
            double[,] hr = new double[4,4];
            hr[0,0] = 1.2;
            hr[0,1] = 0;
            hr[0,2] = 0;
            hr[0,3] = 0.075;
            hr[1,0] = 0.62;
            hr[1,1] = 0.07;
            hr[1,2] = 0.05;
            hr[1,3] = 0;
            hr[2,0] = 0.62;
            hr[2,1] = 0.21;
            hr[2,2] = 0;
            hr[2,3] = 0;
            hr[3,0] = 0.75;
            hr[3,1] = 0.145;
            hr[3,2] = 0.05;
            hr[3,3] = 0;
            if (heatrejType != newType)
            {
                heatrejType = newType;
                KWTonValue[0] = 0.284345 * hr[newType,0];
                KWTonValue[1] = 0.284345 * hr[newType,1];
                KWTonValue[2] = 0.284345 * hr[newType,2];
                KWTonValue[3] = 0.284345 * hr[newType,3];
            }
        }

        /// <summary>
        /// Leaves out slot 0. For type 1 the sum is 0.284345 × (0.07 + 0.05 + 0) ≈ 0.0341214.
        /// </summary>
        public double HeatRejTotal()
        {
            return KWTonValue[1] + KWTonValue[2] + KWTonValue[3];
        }
    }
}
