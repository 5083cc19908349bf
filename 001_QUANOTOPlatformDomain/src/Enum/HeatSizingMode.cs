/*
 * Modes and targets for sizing a heater, numbered by position from NotSet at 0.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum HeatSizingMode
    {
        NotSet = 0,
        EmergencyMode,
        AuxiliaryMode,
        MCALimited,
        NoAuxiliaryHeat,
        DEFAULT_SIZING,
        EXCEPTION_TEMERATURE,
        HEAT_PUMP_SIZE,
        HEATING_AMBIENT_TEMP,
        HeatPump,
        DeratedHeatPump,
        AtDesignAirflow,
        ToThermostat,
        HeatSizingCapacityFirst,
        Cooling,
        BlowThroughElectricCooling,
        StandardAir,
        Mixed,
        None = NotSet,
        /// <summary>
        /// The explicit 18 continues right after Mixed (17); without it Capacity would follow None
        /// and take 1, the value of EmergencyMode.
        /// </summary>
        Capacity = 18,
        Cfm,
        EnteringAirTemperature,
        HeatRejection,
        SizingOnly,
        WithCapacity,
        ECAT_Heat_and_Reheat,
        PADAPT_Integrated_Reheat,
    }
}
