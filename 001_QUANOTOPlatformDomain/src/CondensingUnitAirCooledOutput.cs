/*
 * Collects air-cooled condensing unit results: the per-iteration outputs, outdoor capacities,
 * refrigerant, estimated indoor capacity and saturated evaporator temperature.
 * SystemIndoorCapacity_MBH starts as an empty dictionary keyed by refrigeration system, so entries
 * can be added without a null check.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain;

internal class CondensingUnitAirCooledOutput
{
    internal List<RefrigerationPackageAirToAirIterationOutput> IterationOutput;
    internal double CapacityLatentOutdoor_btuHOUR;
    internal double CapacitySensibleOutdoor_btuHOUR;
    internal double CapacityTotalOutdoor_btuHOUR;
    internal FluidType Refrigerant;
    internal double IndoorCapacityTotalEstimated_MBH;
    internal Dictionary<RefrigerationSystemId, double> SystemIndoorCapacity_MBH = new();
    internal double SaturatedEvaporatorTemperature_F;
    internal bool IsValid;
}
