/*
 * Adds outdoor capacities, outdoor entering and leaving fluid, water-side pressure drop, maximum
 * operating pressure and per-iteration records to the base output. The explicit interface members
 * below return these fields on each read. Code holding the interface therefore sees them
 * read-only, while code in this assembly sets the internal fields directly.
 */
namespace QUANOTO.Platform.Domain;

/// <summary>
/// The calculated output for the Air to Water refrigeration package service.
/// </summary>
internal class RefrigerationPackageAirToWaterOutput: RefrigerationPackageAirToSomethingOutput, IRefrigerationPackageSomethingToWaterOutput
{
    internal List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations;
    internal double CapacityLatentOutdoor_btuHOUR;
    internal double CapacitySensibleOutdoor_btuHOUR;
    internal double CapacityTotalOutdoor_btuHOUR;
    internal FluidStreamOutput OutdoorEnteringFluid;
    internal FluidStreamOutput OutdoorLeavingFluid;
    internal double PressureDropWaterSide_psi;
    /// <summary>
    /// The same drop in feet is stored as a separate field; nothing here keeps it consistent with
    /// the psi value.
    /// </summary>
    internal double PressureDropWaterSide_ft;
    internal double MaximumOperatingPressure_psig;
    double IRefrigerationPackageSomethingToWaterOutput.CapacityLatentOutdoor_btuHOUR => CapacityLatentOutdoor_btuHOUR;
    double IRefrigerationPackageSomethingToWaterOutput.CapacitySensibleOutdoor_btuHOUR => CapacitySensibleOutdoor_btuHOUR;
    double IRefrigerationPackageSomethingToWaterOutput.CapacityTotalOutdoor_btuHOUR => CapacityTotalOutdoor_btuHOUR;
    FluidStreamOutput IRefrigerationPackageSomethingToWaterOutput.OutdoorEnteringFluid => OutdoorEnteringFluid;
    FluidStreamOutput IRefrigerationPackageSomethingToWaterOutput.OutdoorLeavingFluid => OutdoorLeavingFluid;
    double IRefrigerationPackageSomethingToWaterOutput.PressureDropWaterSide_ft => PressureDropWaterSide_ft;
    double IRefrigerationPackageSomethingToWaterOutput.PressureDropWaterSide_psi => PressureDropWaterSide_psi;
    double IRefrigerationPackageSomethingToWaterOutput.MaximumOperatingPressure_psig => MaximumOperatingPressure_psig;
}
