namespace ZoneLoadsLib
{
    /// <summary>
    /// Values are set only by init, which DataSysFans calls. Before that every entry is 0.
    /// </summary>
    public class DataSysFanDatas
    {
        public string SystemName;
        public int Finale;

        public void init()
        {
            SystemName = "";
            Value[0] = 0;		// Duct Static Pressure (in wg)
            Value[1] = 0;		// Outside Air Delta Pressure (in wg)
            Value[2] = .6;	// Fan Efficiency
            Value[3] = .92;	// Motor Efficiency
            Value[4] = 0;		// Fan Static Pressure (in wg)
            Value[5] = 0;		// Waste Heat Fraction
            Value[6] = 1;		// Pressure Drop Independent Fraction
            Value[7] = 1;		// Heat Fraction to Space
            Value[8] = 0;		// Under Floor Raod Far (kW)
            Value[9] = 0;		// Under Floor Load Fan Static Pressure (in wg)
            Value[10] = .6;	// Under Floor Load Fan Efficiency
            Value[11] = .92;	// Under Floor Load Motor Efficiency

            // Three combined efficiency products start at 0.55, 1.0 and 0.55.
            CombinedEffProduct[0] = 0.55;
            CombinedEffProduct[1] = 1.0;
            CombinedEffProduct[2] = 0.55;
        }
        public double[] Value = new double[12];
        public double[] CombinedEffProduct = new double[3];

    }
}
