namespace ZoneLoadsLib
{
    public class DataSysParScreen2
    {
        public DataSysParScreen2()
        {
            // Starts as not a fan-powered box. DataSysAirSystems resets this when the system type
            // changes.
            setDefault(false);
            /* 
            *  defaults for booster fan data (it gets corrected if its a
            *  fan-powered box)
            */
            // variable speed booster fan curve
            Value[0] = 0.0;
            // constant volume booster fan curve
            Value[1] = 1.0;
            // check for constant volume booster fan
            Value[2] = 0.0;

            // build in defaults also
            Value[3] = 33;
            Value[4] = 5;
            Value[5] = 0.5;
        }

        /*--------------------
        * setDefault - <p>
        * sets the the booster fan data<p>
        * makes the default value 0.35 and 0.0 if its<p>
        * not a fan-powered box<p>
        * makes the default value 0.35 and 0.5 if its<p>
        * a fan-powered box<p>
        * isFanpoweredBox = is this a fan powered box<p>
        *-------------------*/
        public void setDefault(bool isFanpoweredBox)
        {
            // Fills all 100 booster rows. Column 1 is always 0.35. Column 0 is 0.5 for a
            // fan-powered box and 0.0 otherwise.
            double column0Value;

            if (isFanpoweredBox == true)
            {
                column0Value = 0.5;
            }
            else
            {
                column0Value = 0.0;
            }

            for (int i = 0; i < 100; ++i)
            {
                BoosterFan[i, 1] = 0.35;
                BoosterFan[i, 0] = column0Value;
            }
        }// end setDefault 

        public int NeedsBoosterFanData;
        public double[] Value = new double[6];
        public double[,] BoosterFan = new double[100, 2];
    }
}
