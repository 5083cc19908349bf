/*
 * Holds the package result shared by the air-to-air and air-to-water outputs. It covers the indoor
 * coil pressure drop and capacities, both as totals and as per-circuit lists. It also holds
 * reheat, the air streams across the indoor coil, coil geometry, the refrigerant, the heat pump
 * sizing mode and compressor modulation.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationPackageAirToSomethingOutput
  {
    internal double PressureDropAirSideIndoor_inwg;
    internal double CapacityLatentIndoorCoil_btuHOUR;
    internal double CapacitySensibleIndoorCoil_btuHOUR;
    internal double CapacityTotalIndoorCoil_btuHOUR;
    internal double CapacityIndoorRefrigerant_btuHOUR;
    /// <summary>
    /// The per-circuit lists have no initializer and are null until assigned. Nothing here ties
    /// their counts to one another or to the totals.
    /// </summary>
    internal List<double> CapacitiesCircuitLatentIndoorCoil_btuHOUR;
    internal List<double> CapacitiesCircuitSensibleIndoorCoil_btuHOUR;
    internal List<double> CapacitiesCircuitTotalIndoorCoil_btuHOUR;
    internal DxReheatOutput Reheat;
    internal AirStreamOutput AirStreamEnteringIndoorHeatExchanger;
    internal AirStreamOutput AirStreamLeavingIndoorHeatExchanger;
    internal FluidType Refrigerant;
    internal double VelocityAirSide_fpm;
    internal double FaceAreaCoil_ft2;
    internal double FinsPerInchCoil;
    internal double RowsCoil;
    internal HeatSizingMode HeatSizingModeForHeatPump;
    internal double CompressorModulationValue;
    internal double CompressorModulationFraction;
  }
}
