namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Snapshot of one pass of the air-cooled condenser bank balance loop. IsBalanced marks the
    /// pass at which the loop converged. CondenserBankConvergenceFraction records how close that
    /// pass came.
    /// </summary>
    public class CondenserBankAirCooledBalanceIterationOutput {
        #region Properties
        /// <summary>
        /// The required outdoor heat exchanger coils to have air pass through
        /// </summary>
        public double OutdoorHeatExchangersAirFlow { get; set; }
        /// <summary>
        /// The name of the condenser bank
        /// </summary>
        public string CondenserBankName { get; set; }
        /// <summary>
        /// The conversion rate after an iteration of the balance algorithm
        /// </summary>
        public double CondenserBankConvergenceFraction { get; set; }
        /// <summary>
        /// The required pressure drop from air flowing over the system's outdoor coils
        /// </summary>
        public double OutdoorHeatExchangersPressureDrop { get; set; }
        /// <summary>
        /// The pressure drop the fans should meet
        /// </summary>
        public double FanStaticPressure { get; set; }
        /// <summary>
        /// The required flow of air through the fans so the required AirFlowIndoorCoil_SCFM can be met
        /// </summary>
        public double FanAirFlow { get; set; }
        /// <summary>
        /// The fan RPMs required to meet the FanAirFlow
        /// </summary>
        public double FanRPM { get; set; }
        /// <summary>
        /// Whether the balance algorithm has converged
        /// </summary>
        public bool IsBalanced { get; set; }
        /// <summary>
        /// The Head Pressure Set Point
        /// </summary>
        public double HeadPressureSetPoint { get; set; }
        /// <summary>
        /// The Head Pressure Value
        /// </summary>
        public double HeadPressureValue { get; set; }
        #endregion
    }
}
