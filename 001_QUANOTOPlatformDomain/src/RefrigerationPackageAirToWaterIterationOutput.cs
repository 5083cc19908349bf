/*
 * Groups one air-to-water package iteration's results: compressors, condenser banks, indoor
 * air-to-refrigerant and outdoor water-to-refrigerant heat exchangers, and balances.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationPackageAirToWaterIterationOutput
  {
    /// <summary>
    /// Unlike the air-to-air iteration there is no SystemId here, and every list starts empty.
    /// </summary>
    internal List<CompressorOutput> CompressorOutput = new();
    internal List<CondenserBankAirCooledBalanceIterationOutput> CondenserBankOutput = new();
    internal List<HeatExchangerAirToRefrigerantOutput> IndoorHeatExchangerOutput = new List<HeatExchangerAirToRefrigerantOutput>();
    internal List<HeatExchangerWaterToRefrigerantOutput> OutdoorHeatExchangerOutput = new();
    internal List<RefrigerationBalanceIterationOutput> RefrigerationBalancingOutput = new();
  }
}
