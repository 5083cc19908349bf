/*
 * Holds water-to-refrigerant exchanger results: model, capacities, entering and leaving fluid,
 * per-circuit data, geometry, and fluid pressure drop in psi and feet. The circuit list starts
 * empty, while the geometry dictionary starts null.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class HeatExchangerWaterToRefrigerantOutput
{
    internal string Model;
    internal double CapacityTotal_btuHOUR;
    internal double CapacitySensible_btuHOUR;
    internal double CapacityLatent_btuHOUR;

    internal FluidStreamOutput FluidEntering;
    internal FluidStreamOutput FluidLeaving;
    internal List<RefrigerationCircuitOutput> RefrigerationCircuits = new List<RefrigerationCircuitOutput>();
    internal OrderedDictionary<string, DebugReportHxGeometryItem> CoilGeometry;
    internal double FluidPressureDrop_psi;
    internal double FluidPressureDrop_ft;

}
