/*
 * Module output pairing cabinet opening details with a damper result.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class ModuleOpeningOutput : ModuleOutput {
        #region Properties
        public CabinetOutput CabinetDetails { get; set; }
        public DamperOutput Damper { get; set; }
        #endregion
    }
}
