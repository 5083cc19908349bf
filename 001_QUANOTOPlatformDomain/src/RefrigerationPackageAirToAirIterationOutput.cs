/*
 * Groups the results of one air-to-air package iteration for a system: condenser banks, indoor and
 * outdoor heat exchangers, compressors and refrigeration balances.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationPackageAirToAirIterationOutput
  {
    internal RefrigerationSystemId SystemId;
    /// <summary>
    /// All five lists start empty, so results can be appended without null checks.
    /// </summary>
    internal List<CondenserBankAirCooledBalanceIterationOutput> CondenserBankOutput = new List<CondenserBankAirCooledBalanceIterationOutput>();
    internal List<HeatExchangerAirToRefrigerantOutput> IndoorHeatExchangerOutput = new List<HeatExchangerAirToRefrigerantOutput>();
    internal List<HeatExchangerAirToRefrigerantOutput> OutdoorHeatExchangerOutput = new List<HeatExchangerAirToRefrigerantOutput>();
    internal List<CompressorOutput> CompressorOutput = new();
    internal List<RefrigerationBalanceIterationOutput> RefrigerationBalancingOutput = new();
  }
}
