using System;

namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// These are bit flags, so modes can be combined. NotSet is the bit 1 and not 0, so
    /// default(UnitOperationMode) is 0, which matches no named member. All leaves out NotSet and
    /// Off and sums to 252.
    /// </summary>
    [Flags]
    public enum UnitOperationMode
    {
        NotSet = 1,
        Off = 2,
        Heating = 4,
        Cooling = 8,
        EmergencyHeat = 16,
        HeatPumpTable = 32,
        WatersideEconomizer = 64,
        MixedAirPreheat = 128,
        All = Heating | Cooling | EmergencyHeat | HeatPumpTable | WatersideEconomizer | MixedAirPreheat,
        BH_Blower_Heating_Mode = Heating,
        AC_Cooling_Mode = Cooling,
        SuctionTemperature,
        LiquidTemperature,
        HeatingConfiguration,
        EconomizerConfiguration,
    }
}
