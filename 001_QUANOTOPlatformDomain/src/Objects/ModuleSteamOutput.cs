/*
 * Wraps one steam coil result as a module output.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class ModuleSteamOutput : ModuleOutput {
        #region Properties
        public HeatExchangerAirToSteamOutput CoilSteam { get; set; }
        #endregion
    }
}
