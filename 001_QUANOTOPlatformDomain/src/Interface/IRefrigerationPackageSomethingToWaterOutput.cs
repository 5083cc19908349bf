using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Interface
{
    /// <summary>
    /// An interface that contains the same parameters as RefrigerationPackageSomethingToWaterOutput. Only exists to conveniently pass data
    /// around with less effort.
    /// </summary>
    public interface IRefrigerationPackageSomethingToWaterOutput
    {
        /// <summary>
        /// Any type that implements this interface must expose these exact names and types.
        /// RefrigerationPackageAirToWaterOutput does this through its outdoor-coil properties.
        /// </summary>
        double CapacityLatentOutdoor_btuHR { get; set; }
        double CapacitySensibleOutdoor_btuHR { get; set; }
        double CapacityTotalOutdoor_btuHR { get; set; }
        FluidStreamOutput OutdoorEnteringFluid { get; set; }
        FluidStreamOutput OutdoorLeavingFluid { get; set; }
        /// <summary>
        /// The pressure drop is carried both in feet of head and in psi. Both are separate settable
        /// values, so whoever fills them must keep them consistent.
        /// </summary>
        double PressureDropWaterSide_ft { get; set; }
        double PressureDropWaterSide_psi { get; set; }
        double MaximumOperatingPressure_psig { get; set; }
    }
}
