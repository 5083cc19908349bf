/*
 * Holds the results of one iteration, in lists per part: compressors, air-cooled condenser banks,
 * and the air-to-refrigerant indoor and water-to-refrigerant outdoor heat exchangers. Each list
 * starts empty.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    public class RefrigerationPackageAirToWaterIterationOutput
    {
        public List<CompressorOutput> CompressorOutput { get; set; } = new();
        public List<CondenserBankAirCooledBalanceIterationOutput> CondenserBankOutput { get; set; } = new();
        public List<HeatExchangerAirToRefrigerantOutput> IndoorHeatExchangerOutput { get; set; } = new();
        public List<HeatExchangerWaterToRefrigerantOutput> OutdoorHeatExchangerOutput { get; set; } = new();
        /// <summary>
        /// Internal, so only code in this assembly can read the balancing results.
        /// </summary>
        internal List<RefrigerationBalanceIterationOutput> RefrigerationBalancingOutput { get; set; } = new();
    }
}
