/*
 * Holds an air-to-air package result. It extends the shared indoor-coil output with outdoor
 * capacities, indoor capacity without defrost, condenser airflow and fan energy indices, and the
 * entering air stream without defrost.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationPackageAirToAirOutput : RefrigerationPackageAirToSomethingOutput
  {
    /// <summary>
    /// This list and CondenserFanFanEnergyIndices have no initializer and are null until assigned.
    /// </summary>
    internal List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations;
    internal double CapacityLatentOutdoor_btuHOUR;
    internal double CapacitySensibleOutdoor_btuHOUR;
    internal double CapacityTotalOutdoor_btuHOUR;
    internal double CapacityTotalIndoorNoDefrost_btuHOUR;
    internal double CondenserBankAirflow_ACFM;
    internal List<string> CondenserFanFanEnergyIndices;
    internal AirStreamOutput AirStreamEnteringIndoorHeatExhangerNoDefrost;
    internal bool IsMassFlowBalance;
  }
}
