/*
 * Shared indoor coil results that specific coil kinds derive from. It holds the air-side pressure
 * drop, latent, sensible and total capacity, entering and leaving air, coil model and count,
 * velocity, face area, fin density, rows, and the heat sizing mode for heat pumps.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class HeatExchangerAirToSomethingOutput
{
    internal double PressureDropAirSide_inwg;
    internal double CapacityLatentIndoorCoil_btuHOUR;
    internal double CapacitySensibleIndoorCoil_btuHOUR;
    internal double CapacityTotalIndoorCoil_btuHOUR;
    internal AirStreamOutput AirStreamEnteringIndoorHeatExhanger;
    internal AirStreamOutput AirStreamLeavingIndoorHeatExhanger;
    internal string CoilModel;
    internal int CoilQuantity;
    internal double VelocityAirSide_fpm;
    internal double FaceAreaCoil_ft2;
    internal double FinsPerInchCoil;
    internal double RowsCoil;
    internal HeatSizingMode HeatSizingModeForHeatPump;
}
