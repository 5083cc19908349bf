/*
 * Names the component models, such as heat sources, preheats, coils, compressors and heat pumps,
 * plus temperature, pressure and bypass percents; values are implicit from 0, so inserting a
 * member shifts later numbers.
 */
namespace QUANOTO.Ecat.CoreLib.Models.Components;

public enum ComponentModelType
{
    AirSourceHeatPump,
    ChilledWaterCoil,
    ClCompressorTank,
    ClWaterTemp,
    DirectFiredPreheat,
    DxAirHandler,
    ElectricHeat,
    ElectricPreheat,
    ExhaustFan,
    GasHeat,
    HeatWheel,
    HotWaterHeat,
    HotWaterPreheat,
    MABypassPercent,
    ModulatingReheat,
    Pressure,
    RABypassPercent,
    SteamHeat,
    SteamPreheat,
    Temperature,
    VariableCapacityCompressor,
    WaterCooledCondenser,
    WatersideEconomizer,
    WaterSourceHeatPump
}
