using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Holds the per-iteration results of an air-to-air package, so that each pass of the balancing
    /// loop can be inspected on its own. The lists start empty rather than null, so callers can add
    /// to them without a null check.
    /// </summary>
    public class RefrigerationPackageAirToAirIterationOutput
    {
        /// <summary>
        /// This belongs to RefrigerantSystem but is placed here for convenience.
        /// </summary>
        public RefrigerationSystemId SystemId;

        /// <summary>
        /// This refrigeration package uses a refrigerant heat exchanger with an air system as an input (heating/cooling capacity) and also an air input for the air it's conditioning (cooling or heating).
        /// </summary>
        public List<CondenserBankAirCooledBalanceIterationOutput> CondenserBankOutput { get; set; } = new();

        /// <summary>
        /// Indoor and outdoor coils share one result type because in an air-to-air package both
        /// sides are air-to-refrigerant heat exchangers.
        /// </summary>
        public List<HeatExchangerAirToRefrigerantOutput> IndoorHeatExchangerOutput { get; set; } = new();
        public List<HeatExchangerAirToRefrigerantOutput> OutdoorHeatExchangerOutput { get; set; } = new();
        public List<CompressorOutput> CompressorOutput { get; set; } = new();
        /// <summary>
        /// This is internal, so balancing detail stays inside the domain assembly and is hidden
        /// from public consumers of the output.
        /// </summary>
        internal List<RefrigerationBalanceIterationOutput> RefrigerationBalancingOutput { get; set; } = new();
    }
}
