/*
 * Coil kinds; the members after OutdoorReheat are aliases reusing earlier values, e.g.
 * CoolingWater and HeatExchangerWaterChilled both equal ChilledWater (2), so they compare equal.
 */
namespace QUANOTO.Platform.Performance
{
    internal enum CoilType
    {
        Evaporator = 0,
        Condenser = 1,
        ChilledWater = 2,
        HotWater = 3,
        Reheat = 4,
        Steam = 5,
        Interior = 6,
        BayDxEvaporator = 7,
        OutdoorDxEvaporator = 8,
        OutdoorReheat = 9,
        Evap = Evaporator,
        AirCooled = Condenser,
        HotReheat = Reheat,
        WaterHeater = HotWater,
        HeatExchangerWaterChilled = ChilledWater,
        CoolingWater = ChilledWater,
        SteamHeating = Steam,
    }
}
