/*
 * Wraps one heater result so it can travel as a module output.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class ModuleHeaterOutput : ModuleOutput {
        #region Properties
        public HeaterOutput Heater { get; set; }
        #endregion
    }
}
