using System.Collections.Generic;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Water-cooled condensing unit result, exposed through
    /// IRefrigerationPackageSomethingToWaterOutput. Outdoor capacities are in Btu/hr and pressure
    /// drops are in ft and psi. The entering and leaving fluid summaries below are worded the other
    /// way round from the property names. Go by the property names.
    /// </summary>
    public class CondensingUnitWaterCooledOutput : IRefrigerationPackageSomethingToWaterOutput {
        #region Properties
        /// <summary>
        /// Per-iteration results of the air-to-water package balance. This list is null until it is
        /// assigned.
        /// </summary>
        public List<RefrigerationPackageAirToWaterIterationOutput> IterationOutputList { get; set; }
        /// <summary>
        /// Which refrigerant is used
        /// </summary>
        public FluidType Refrigerant { get; set; }
        /// <summary>
        /// The sensible heat capacity absorbed by the indoor coil to meet the desired sensible without reheat
        /// </summary>
        public double IndoorCapacityTotalEstimated_MBH { get; set; }
        /// <summary>
        /// The saturated temperature at the evaporator outlet
        /// </summary>
        public double SaturatedEvaporatorTemperature_F { get; set; }
        /// <summary>
        /// If the Condensing Unit Off Design is loaded from file
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// The latent heat capacity rejected at the water cooled condenser
        /// </summary>
        public double CapacityLatentOutdoor_btuHR { get; set; }
        /// <summary>
        /// The sensible heat capacity rejected at the water cooled condenser
        /// </summary>
        public double CapacitySensibleOutdoor_btuHR { get; set; }
        /// <summary>
        /// The total heat capacity rejected at the water cooled condenser
        /// </summary>
        public double CapacityTotalOutdoor_btuHR { get; set; }
        /// <summary>
        /// The leaving water out of the water cooled condenser
        /// </summary>
        public FluidStreamOutput OutdoorEnteringFluid { get; set; }
        /// <summary>
        /// The entering water in to the water cooled condenser
        /// </summary>
        public FluidStreamOutput OutdoorLeavingFluid { get; set; }
        /// <summary>
        /// The pressure drop of the water out of the water cooled condenser in ft
        /// </summary>
        public double PressureDropWaterSide_ft { get; set; }
        /// <summary>
        /// The pressure drop of the water out of the water cooled condenser in psi
        /// </summary>
        public double PressureDropWaterSide_psi { get; set; }
        /// <summary>
        /// The maximum operating pressure of the water cooled condenser in psig
        /// </summary>
        public double MaximumOperatingPressure_psig { get; set; }
        /// <summary>
        /// Indoor capacity in MBH for each refrigeration system. This starts as an empty
        /// dictionary, never null.
        /// </summary>
        public Dictionary<RefrigerationSystemId, double> SystemIndoorCapacity_MBH { get; set; } = new Dictionary<RefrigerationSystemId, double>();
        #endregion
    }
}
