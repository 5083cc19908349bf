using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Condensing unit module: the design-point result plus any off-design results.
    /// </summary>
    public class ModuleCondensingUnitAirCooledOutput : ModuleOutput {
        #region Properties
        /// <summary>
        /// The condensing unit component output.
        /// </summary>
        public CondensingUnitAirCooledOutput CondensingUnit { get; set; }
        /// <summary>
        /// Conducing Unit Off Design
        /// </summary>
        public List<CondensingUnitAirCooledOutput> CondensingUnitOffDesign { get; set; }
        #endregion
    }
}
