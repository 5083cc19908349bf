/*
 * Read-only outdoor-side results of a refrigeration package: latent, sensible and total capacity
 * in Btu/h, the entering and leaving fluid, and the water pressure drop in feet and in psi.
 */
namespace QUANOTO.Platform.Domain
{
    internal interface IRefrigerationPackageSomethingToWaterOutput
    {
        double CapacityLatentOutdoor_btuHOUR { get; }
        double CapacitySensibleOutdoor_btuHOUR { get; }
        double CapacityTotalOutdoor_btuHOUR { get; }
        FluidStreamOutput OutdoorEnteringFluid { get; }
        FluidStreamOutput OutdoorLeavingFluid { get; }
        double PressureDropWaterSide_ft { get; }
        double PressureDropWaterSide_psi { get; }
        double MaximumOperatingPressure_psig { get; }
    }
}
