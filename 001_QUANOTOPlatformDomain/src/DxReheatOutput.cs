/*
 * Holds DX reheat coil results: models, coil count, entering and leaving air, target leaving dry
 * bulb, capacity, areas, pressure drop and face velocity.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class DxReheatOutput
{
    internal string Model;
    internal string CoilModel;
    internal int CoilQuantity;
    internal AirStreamOutput AirStreamEntering;
    internal AirStreamOutput AirStreamLeaving;
    internal double TargetLeavingAirDryBulb_F;
    internal double CapacityTotal_btuHOUR;
    internal double FaceArea_ft2;
    internal double AirTunnelArea_ft2;
    internal double PressureDropAirSide_inwg;
    internal double FaceVelocity_ftMIN;

    /// <summary>
    /// Flag for whether actual coil information is used for pressure drop. The actual and minimum
    /// free-flow figures that follow sit beside the FaceArea_ft2 and FaceVelocity_ftMIN values
    /// above.
    /// </summary>
    internal bool UseActualCoilInformationForPressureDrop;
    internal double FaceVelocityActual_ftMIN;
    internal double FaceVelocityMinimumFreeFlow_ftMIN;
    internal double FaceAreaCoil_ft2;
    internal double FaceAreaMinimumFreeFlow_ft2;
    internal double PressureDropAirSideMinimumFreeFlow_inwg;
}
