namespace ZoneLoadsLib
{
    // This class relates to the IBELCREia calculations and is not used.
    public class ZCfmStuffs // StartClass ZCfmStuffs
    {
        private double ZoneArea;
        private double ZonePeople;
    }
} // EndClass ZCfmStuffs
