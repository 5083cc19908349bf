/*
 * Module output holding a main and a pre-filter bank result, plus a separate filter pressure-drop
 * value.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class ModuleFilterOutput : ModuleOutput {
        #region Properties
        public FilterBankOutput MainFilter { get; set; }
        public FilterBankOutput PreFilter { get; set; }
        public double PressureDropFilters { get; set; }
        #endregion
    }
}
