namespace ZoneLoadsLib
{
    /// <summary>
    /// Heat recovery exchanger with two values, addressed by the HEATING_ONLY and COOLING_ONLY
    /// indices.
    /// </summary>
    public class DataSysAirtoAirHX
    {
		const int COOLING_ONLY = 1;
		const int HEATING_ONLY = 0;
        public DataSysAirtoAirHX()
        {
            /* 
            For both heating and cooling type A=1 and B=0	
            For cooling only	type A=1 and B=1
            For heating only	type A=0 and B=1
            */
            Value[HEATING_ONLY] = 0.0;
            // Both values start at 0.
            Value[COOLING_ONLY] = 0.0;
        }
        public double[] Value = new double[2];
    }
}
