/*
 * Describes a damper's results: airflow and velocity, blade size and count, free area, and
 * air-side pressure drop.
 */
namespace QUANOTO.Platform.Domain;

internal class DamperOutput
{
    internal double Airflow_cfm;
    internal double AirVelocity_fpm;
    internal double BladeLength_in;
    internal double BladeThickness_in;
    internal double BladeWidth_in;
    internal double BladeQuantity;
    internal double FreeArea_ft2;
    internal double PressureDropAirSide_inwg;
}
