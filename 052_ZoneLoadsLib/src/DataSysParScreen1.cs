namespace ZoneLoadsLib
{
    /// <summary>
    /// Set points and occupancy schedule values for the air system.
    /// </summary>
    public class DataSysParScreen1
    {
        public DataSysParScreen1()
        {
            int i;

            // Note the value of 33 that indicates turn off status is different from the
            // default values given by vscreen2b (using the [OFF] message)
            // that are NOT in degrees Fahrenheit
            for (i = 0; i < 4; ++i)
            {
                // 33 marks a set point as off.
                SetPoint[i] = 33;
            }

            for (i = 0; i < 2; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    // Row i is filled with i + 1, so row 0 holds 1.0 and row 1 holds 2.0.
                    OccSched[i, j] = i + 1;
                }
            }
        }

        public double[] SetPoint = new double[4];
        public double[,] OccSched = new double[2, 3];
    }
}
