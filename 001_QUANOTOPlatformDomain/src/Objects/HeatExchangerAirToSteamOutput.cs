namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Steam coil result. It adds water states and condensate rate to the common air-side coil
    /// data.
    /// </summary>
    public class HeatExchangerAirToSteamOutput : HeatExchangerAirToSomethingOutput {
        #region Properties

        /// <summary>
        /// Water is used as the medium to heat with steam.
        /// Water that enters the coil.
        /// </summary>
        public FluidStreamOutput WaterEntering { get; set; }

        /// <summary>
        /// Water that leaves the coil.
        /// </summary>
        public FluidStreamOutput WaterLeaving { get; set; }

        /// <summary>
        /// Rate of water that is steamed.. collected from the steam properties within the program.
        /// </summary>
        public double CondensateRate { get; set; }
        #endregion
    }
}
