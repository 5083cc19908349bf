/*
 * Heater roles numbered from 1, so the default 0 names none; Main, MainHeat and SpaceHeat equal
 * PrimaryHeater.
 */
namespace QUANOTO.Platform.Domain
{
    public enum HeaterApplication
    {
        PrimaryHeater = 1,
        Preheat = 2,
        Unknown,
        ClearStreamHeat,
        Main = PrimaryHeater,
        Direct,
        MainHeat = PrimaryHeater,
        SpaceHeat = PrimaryHeater,
        OutsideAirPreheat = Preheat,
    }
}
