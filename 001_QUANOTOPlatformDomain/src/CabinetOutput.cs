/*
 * Holds cabinet results as plain fields: the cabinet pressure drop, the airflow, and the width,
 * height, face area and velocity of both the opening and the air tunnel.
 */
namespace QUANOTO.Platform.Domain;

internal class CabinetOutput
{
    internal double PressureDropCabinet_inwg;

    internal double FaceAreaOpening_ft2;
    internal double VelocityOpening_fpm;

    internal double FaceAreaAirTunnel_ft2;
    internal double VelocityAirTunnel_fpm;

    internal double Airflow_cfm;

    internal double WidthOpening_in;
    internal double HeightOpening_in;
    
    internal double WidthAirTunnel_in;
    internal double HeightAirTunnel_in;
}
