namespace QUANOTO.Platform;

internal static class PhysicsConstants
{
    /// <summary>
    /// Defines the magnitude of gravitational acceleration in SI units: m/s^2
    /// </summary>
    internal const double g_mSEC2 = 9.80665;

    /// <summary>
    /// Defines the magnitude of gravitational acceleration in IP units: ft/s^2
    /// </summary>
    internal const double g_ftSEC2 = 32.174;

    /// <summary>
    /// Defines the standard atmospheric pressure, equal to 101325 Pa in SI units, in US customary units.
    /// </summary>
    internal const double StandardAtmosphericPressure_psia = 14.695948775513450;

    /// <summary>
    /// Defines the standard atmospheric pressure, equal to 101325 Pa in SI units, in US customary units.
    /// </summary>
    internal const double StandardAtmosphericPressure_inHg = 29.921252401894765;

    /// <summary>
    /// Defines the standard atmospheric pressure, equal to 101325 Pa in SI units, in US customary units.
    /// </summary>
    internal const double StandardAtmosphericPressure_mmHg = 760;

    /// <summary>
    /// Defines the standard atmospheric pressure, equal to 101325 Pa in SI units, in SI units.
    /// </summary>
    internal const double StandardAtmosphericPressure_Pa = 101325;

    /// <summary>
    /// Defines the standard atmospheric pressure, equal to 101325 Pa in SI units, in SI units.
    /// </summary>
    internal const double StandardAtmosphericPressure_kPa = 101.325;

    /// <summary>
    /// Defines the standard atmospheric pressure, equal to 101325 Pa in SI units, in SI units.
    /// </summary>
    internal const double StandardAtmosphericPressure_atm = 1;
}
