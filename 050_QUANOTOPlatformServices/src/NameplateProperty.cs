/*
 * Lists the named properties a nameplate entry can carry, grouped by prefix: listing and
 * electrical ratings, room-area and airflow minimums, refrigerant charges and pressures,
 * clearances, water, steam, electric and gas heat limits, UV lamp ratings, safety messages and
 * SCCR values.
 */
using System;

namespace QUANOTO.Platform.Services
{
    internal enum NameplateProperty
    {
        /// <summary>
        /// No member has an explicit value, so ListingModel is 0 and each later member is one more
        /// than the one before it; inserting, removing or reordering a member shifts the number of
        /// every member after it wherever these values are stored or cast to int.
        /// </summary>
        ListingModel,
        TypeCode,
        Altitude,
        Airflow,
        FullLoadAmperage,
        MaximumOvercurrentProtection,
        MinimumCircuitAmpacity,
        MinimumRoomArea,
        MinimumCeilingHeight,
        MinimumCirculationAirflow,
        MinimumRoomArea_AdjustedCharge,
        MinimumCirculationAirflow_AdjustedCharge,
        /// <summary>
        /// Charge, adjusted charge and oil charge each have exactly eight members, C1 through C8,
        /// declared in ascending order inside their group.
        /// </summary>
        Refrigerant_ChargeC1,
        Refrigerant_ChargeC2,
        Refrigerant_ChargeC3,
        Refrigerant_ChargeC4,
        Refrigerant_ChargeC5,
        Refrigerant_ChargeC6,
        Refrigerant_ChargeC7,
        Refrigerant_ChargeC8,
        Refrigerant_AdjustedChargeC1,
        Refrigerant_AdjustedChargeC2,
        Refrigerant_AdjustedChargeC3,
        Refrigerant_AdjustedChargeC4,
        Refrigerant_AdjustedChargeC5,
        Refrigerant_AdjustedChargeC6,
        Refrigerant_AdjustedChargeC7,
        Refrigerant_AdjustedChargeC8,
        Refrigerant_OilChargeC1,
        Refrigerant_OilChargeC2,
        Refrigerant_OilChargeC3,
        Refrigerant_OilChargeC4,
        Refrigerant_OilChargeC5,
        Refrigerant_OilChargeC6,
        Refrigerant_OilChargeC7,
        Refrigerant_OilChargeC8,
        Refrigerant_Name,
        Refrigerant_OilType,
        Refrigerant_MaximumPressureLowSide,
        Refrigerant_MaximumPressureHighSide,
        Unit_MaximumTemperatureOutletAir,
        Unit_MaximumExternalStaticPressureTested,
        Unit_ClearanceFront,
        Unit_ClearanceBack,
        Unit_ClearanceLeft,
        Unit_ClearanceRight,
        Unit_ClearanceTop,
        Unit_ClearanceBottom,
        Water_MaximumPressure,
        Water_MaximumTemperature,
        Steam_MaximumPressureInlet,
        ElectricHeat_MaximumHeatOutput,
        ElectricHeat_MaximumLineAmperage,
        ElectricPreheat_MaximumHeatOutput,
        ElectricPreheat_MaximumLineAmperage,
        GasHeat_Type,
        GasHeat_MinimumPressureInlet,
        GasHeat_MaximumPressureInlet,
        GasHeat_PressureManifold,
        GasHeat_MinimumTemperatureAmbient,
        GasHeat_HeatIn,
        GasHeat_HeatOut,
        GasHeat_TemperatureRise,
        GasHeat_MinimumTemperatureRise,
        GasHeat_MaximumTemperatureRise,
        Heat_MaximumTemperatureSetting,
        /// <summary>
        /// Only UVLamp_Wattage_W, SCCR_kA and SCCR_Vmax carry a unit suffix in the name; the other
        /// members name no unit.
        /// </summary>
        UVLamp_Wattage_W,
        UVLamp_Voltage,
        SafetyMessageA2L,
        SafetyMessageSimultaneousHeatCool,
        SCCR_kA,
        SCCR_Vmax
    }
}
