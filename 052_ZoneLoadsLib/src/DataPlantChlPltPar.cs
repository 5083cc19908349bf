namespace ZoneLoadsLib
{
    /// <summary>
    /// Holds plant-level chiller settings: absorption and compression flags, thirteen numeric slots
    /// laid out as PCPIndices, and three chpumppwr values, all given fixed defaults on
    /// construction.
    /// </summary>
    public class DataPlantChlPltPar
    {
        public string PlantName;
        public bool AbsorpOn;
        public bool CompressOn;
        public double[] Value = new double[13];
        public double[] chpumppwr = new double[3];

        public DataPlantChlPltPar()
        {
            PlantName = "";
            AbsorpOn = true;
            CompressOn = true;
            // Slots 0 to 2 and slot 10 get nonzero defaults, and every other slot starts at zero.
            Value[0] = 35;
            Value[1] = 0.0001;
            Value[2] = 33;
            Value[3] = 0;
            Value[4] = 0;
            Value[5] = 0;
            Value[6] = 0;
            Value[7] = 0;
            Value[8] = 0;
            Value[9] = 0;
            Value[10] = 1;
            Value[11] = 0;
            Value[12] = 0;
            chpumppwr[0] = 0.5;
            chpumppwr[1] = 0.5;
            chpumppwr[2] = 0;
        }
    }
}
