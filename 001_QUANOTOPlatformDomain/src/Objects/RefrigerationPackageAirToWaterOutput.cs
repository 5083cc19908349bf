using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Output structure for <see cref="CalculateParameters(RefrigerationPackageRootInput)"/> method.
    /// </summary>
    public class RefrigerationPackageAirToWaterOutput : RefrigerationPackageAirToSomethingOutput, IRefrigerationPackageSomethingToWaterOutput
    {
        /// <summary>
        /// This is null until assigned. The outdoor members below exist to satisfy
        /// IRefrigerationPackageSomethingToWaterOutput, so renaming or retyping one of them breaks
        /// that interface.
        /// </summary>
        public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }
        #region Outdoor Coil
        /// <summary>
        /// The latent capacity of the outdoor coil in btu/h.
        /// </summary>
        public double CapacityLatentOutdoor_btuHR { get; set; }
        /// <summary>
        /// The sensible capacity of the outdoor coil in btu/h.
        /// </summary>
        public double CapacitySensibleOutdoor_btuHR { get; set; }
        /// <summary>
        /// The total capacity of the outdoor coil in btu/h.
        /// </summary>
        public double CapacityTotalOutdoor_btuHR { get; set; }
        /// <summary>
        /// State at water stream entering
        /// </summary>
        public FluidStreamOutput OutdoorEnteringFluid { get; set; }
        /// <summary>
        /// State at water stream leaving
        /// </summary>
        public FluidStreamOutput OutdoorLeavingFluid { get; set; }
        /// <summary>
        /// Water side pressure drop in PSI
        /// </summary>
        public double PressureDropWaterSide_psi { get; set; }
        /// <summary>
        /// Water side pressure drop in Feet
        /// </summary>
        public double PressureDropWaterSide_ft { get; set; }
        /// <summary>
        /// Maximum operating pressure of the water circuit. (psig)
        /// </summary>
        public double MaximumOperatingPressure_psig { get; set; }
        #endregion
    }
}
