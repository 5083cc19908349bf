namespace QUANOTO.Platform;

internal static class EngineeringConstantValues
{
    /// <summary>
    /// Defines a standard air density in English units: 0.075 lbm/ft^3
    /// </summary>
    internal const double StandardAirDensity_lbmFT3 = 0.075;

    /// <summary>
    /// Defines a standard air density in SI units: 0.034 kg/ft^3
    /// </summary>
    internal const double StandardAirDensity_kgFT3 = 0.034;

    /// <summary>
    /// Defines the lower flammability limit (LFL) used for refrigerants in HVAC applications. Units: kg/m^3
    /// </summary>
    internal const double LowerFlammabilityLimit_kgM3 = 0.296;

    /// <summary>
    /// Defines the lower flammability limit (LFL) used for refrigerants in HVAC applications. Units: kg/m^3
    /// </summary>
    internal const double LFL_kgM3 = LowerFlammabilityLimit_kgM3;
}
