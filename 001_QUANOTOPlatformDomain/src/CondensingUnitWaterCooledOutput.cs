/*
 * Holds water-cooled condensing unit results and exposes them through
 * IRefrigerationPackageSomethingToWaterOutput. It keeps the per-iteration outputs, the
 * refrigerant, the estimated indoor capacity, a per-system indoor capacity dictionary that starts
 * empty, and the evaporator temperature. Beside these sit the outdoor capacities, the entering and
 * leaving water streams, the water-side pressure drops in feet and psi, and the maximum operating
 * pressure.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain;

internal class CondensingUnitWaterCooledOutput : IRefrigerationPackageSomethingToWaterOutput
{
    internal List<RefrigerationPackageAirToWaterIterationOutput> IterationOutputList;
    internal FluidType Refrigerant;
    internal double IndoorCapacityTotalEstimated_MBH;
    internal Dictionary<RefrigerationSystemId, double> SystemIndoorCapacity_MBH = new();
    internal double SaturatedEvaporatorTemperature_F;
    internal bool IsValid;
    /// <summary>
    /// Each explicit interface member is a read-only getter that returns the internal field of the
    /// same name when read, so code holding only the interface sees values assigned later but
    /// cannot change them. These members are reachable only through an interface-typed reference.
    /// </summary>
    double IRefrigerationPackageSomethingToWaterOutput.CapacityLatentOutdoor_btuHOUR => CapacityLatentOutdoor_btuHOUR;
    double IRefrigerationPackageSomethingToWaterOutput.CapacitySensibleOutdoor_btuHOUR => CapacitySensibleOutdoor_btuHOUR;
    double IRefrigerationPackageSomethingToWaterOutput.CapacityTotalOutdoor_btuHOUR => CapacityTotalOutdoor_btuHOUR;
    FluidStreamOutput IRefrigerationPackageSomethingToWaterOutput.OutdoorEnteringFluid => OutdoorEnteringFluid;
    FluidStreamOutput IRefrigerationPackageSomethingToWaterOutput.OutdoorLeavingFluid => OutdoorLeavingFluid;
    double IRefrigerationPackageSomethingToWaterOutput.PressureDropWaterSide_ft => PressureDropWaterSide_ft;
    double IRefrigerationPackageSomethingToWaterOutput.PressureDropWaterSide_psi => PressureDropWaterSide_psi;
    double IRefrigerationPackageSomethingToWaterOutput.MaximumOperatingPressure_psig => MaximumOperatingPressure_psig;
    internal double CapacityLatentOutdoor_btuHOUR;
    internal double CapacitySensibleOutdoor_btuHOUR;
    internal double CapacityTotalOutdoor_btuHOUR;
    internal FluidStreamOutput OutdoorEnteringFluid;
    internal FluidStreamOutput OutdoorLeavingFluid;
    internal double PressureDropWaterSide_ft;
    internal double PressureDropWaterSide_psi;
    internal double MaximumOperatingPressure_psig;
}
