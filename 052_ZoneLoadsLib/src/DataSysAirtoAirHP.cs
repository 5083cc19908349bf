namespace ZoneLoadsLib
{
    /// <summary>
    /// Air-to-air heat pump data, with 3 curves of 10 points each.
    /// </summary>
    public class DataSysAirtoAirHP
    {
		const int HPCurves = 3;
        public DataSysAirtoAirHP()
        {
            /* 	start of Air to Air heat pump program */
            /* 0 - no heat pump	1 - partial load ratios	2 - capacity curve */
            HeatPumpFlag = 0;
    
            /*	 default shut off tempertaure in AWF mode */
            HPShutOffTemp = 0 ;
    
            /* 	default number of data sets is 2	*/
            HPDataSets = 2;
    
            /*	these numbers for a 3 ton Heat pump system	*/
            for ( int i = 0; i < 10; ++i ) {
                // Every point starts at outside temperature 0 with both curve values at 1.0.
                Value[0,i] = 0.0;		/* 	Outside air temperature	(F or C) */
                Value[1,i] = 1.0;		/*	Heat of extraction (BTU/HR or KCAL/HR)	*/
                Value[2,i] = 1.0;
            }
        }
        public int HeatPumpFlag;
        public double HPShutOffTemp;
        public double[,] Value = new double[HPCurves,10];
        public int HPDataSets;
        public string SystemName;
    }
}
