namespace ZoneLoadsLib
{
    // This class is obsolete.
    public struct DataPlantParms
    {
        public int nChillers;
        public int nBoilers;
        public int HasThermalStorage;
    }
}
