using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// The feature-string rules that tell whether a unit has each option (outside air, bypasses,
/// condenser, coils, fans, heat wheel, preheat and heat types, reheat, return air and fan).
/// </summary>
public interface IUnitOptionsDal
{
    Conditions HasOutsideAir { get; }
    Conditions HasReturnAirBypass { get; }
    Conditions HasMixedAirBypass { get; }
    Conditions HasWaterCooledCondenser { get; }
    Conditions HasWaterSourceHeatPump { get; }
    Conditions HasDxAirHandler { get; }
    Conditions HasChilledWaterCoil { get; }
    Conditions HasExhaustFan { get; }
    Conditions HasHeatwheel { get; }
    Conditions HasHotWaterPreheat { get; }
    Conditions HasElectricPreheat { get; }
    Conditions HasSteamPreheat { get; }
    Conditions HasAirSourceHeatPump { get; }
    Conditions HasGasHeat { get; }
    Conditions HasElectricHeat { get; }
    Conditions HasSteamHeat { get; }
    Conditions HasHotWaterHeat { get; }
    Conditions HasModulatingReHeat { get; }
    Conditions HasOneHundredPercentReturnAir { get; }
    Conditions HasReturnFan { get; }
}
