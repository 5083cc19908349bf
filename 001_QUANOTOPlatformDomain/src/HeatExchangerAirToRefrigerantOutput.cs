/*
 * Holds air-to-refrigerant coil results: model, coil count, geometry entries, capacities, entering
 * and leaving air, per-circuit refrigerant data, air-side pressure drop, refrigerant, velocity,
 * coil size, effectiveness and internal volumes.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain;

internal class HeatExchangerAirToRefrigerantOutput
{
    internal string Model;
    internal int CoilQuantity;
    /// <summary>
    /// The generic OrderedDictionary keeps geometry entries in insertion order. It starts null,
    /// unlike the two lists below, which start empty so items can be added at once.
    /// </summary>
    internal OrderedDictionary<string, DebugReportHxGeometryItem> CoilGeometry;
    internal double CapacityTotal_btuHOUR;
    internal double CapacitySensible_btuHOUR;
    internal double CapacityLatent_btuHOUR;
    internal AirStreamOutput AirEntering;
    internal AirStreamOutput AirLeaving;
    internal List<RefrigerationCircuitOutput> RefrigerationCircuits = new List<RefrigerationCircuitOutput>();
    internal double PressureDropAirSide_inwg;
    internal FluidType Refrigerant;
    internal double VelocityAirSide_ftMIN;
    internal double FaceAreaCoil_ft2;
    internal double FinsPerInchCoil;
    internal double RowsCoil;
    internal double Effectiveness;
    internal double VolumePerCoil_in3;
    internal List<RefrigerationCircuitVolume> VolumesPerCircuit_in3 = new ();
}
