namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Module component used as a holder for the heat exchange air to water object
    /// </summary>
    public class ModuleWaterCoilOutput : ModuleOutput {
        #region Properties
        /// <summary>
        /// The air-to-water coil result held by this module.
        /// </summary>
        public HeatExchangerAirToWaterOutput CoilWater { get; set; }
        #endregion
    }

}
