/*
 * Wraps a single diverting-air result as a module output.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class ModuleDivertingAirOutput : ModuleOutput {
        #region Properties
        public DivertingAirOutput DivertingAirOutput { get; set; }
        #endregion
    }
}
