using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Air-cooled condensing unit result. Capacities are in Btu/hr, indoor estimates are in MBH,
    /// and temperatures are in °F, as the property suffixes state.
    /// </summary>
    public class CondensingUnitAirCooledOutput {
        #region Properties
        /// <summary>
        /// Per-iteration results of the air-to-air package balance. This list is not initialised
        /// here, so it is null until it is assigned.
        /// </summary>
        public List<RefrigerationPackageAirToAirIterationOutput> IterationOutputList { get; set; }
        /// <summary>
        /// The latent heat capacity rejected at the air cooled condenser
        /// </summary>
        public double CapacityLatentOutdoor_btuHR { get; set; }
        /// <summary>
        /// The sensible heat capacity rejected at the air cooled condenser
        /// </summary>
        public double CapacitySensibleOutdoor_btuHR { get; set; }
        /// <summary>
        /// The total heat capacity rejected at the air cooled condenser
        /// </summary>
        public double CapacityTotalOutdoor_btuHR { get; set; }
        /// <summary>
        /// Which refrigerant is being used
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
        /// Indoor capacity in MBH for each refrigeration system. This starts as an empty
        /// dictionary, never null, so callers can add entries straight away.
        /// </summary>
        public Dictionary<RefrigerationSystemId, double> SystemIndoorCapacity_MBH { get; set; } = new Dictionary<RefrigerationSystemId, double>();
        #endregion
    }
}
