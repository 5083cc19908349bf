namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Water constants that feed the PropertyEngine_Water overrides; keep each value consistent across
/// its unit variants.
/// </summary>
readonly struct FluidProperties_Water
{
    /// <summary>
    /// Critical point Temperature, in Kelvin
    /// </summary>
    internal const double TemperatureCriticalPoint_K = 647.096;
    /// <summary>
    /// Critical point Temperature, in degrees Rankine
    /// </summary>
    internal const double TemperatureCriticalPoint_R = 1164.7728;
    /// <summary>
    /// Critical point Temperature, in degrees Fahrenheit
    /// </summary>
    internal const double TemperatureCriticalPoint_F = 705.1028;
    /// <summary>
    /// Critical point Pressure in MPa
    /// </summary>
    internal const double PressureCriticalPoint_MPa = 22.064;
    /// <summary>
    /// Critical point Pressure in psia
    /// </summary>
    internal const double PressureCriticalPoint_psia = 3200.112645;
    /// <summary>
    /// Critical point Density, in kg per cubic meter
    /// </summary>
    internal const double DensityCriticalPoint_kgM3 = 322;
    /// <summary>
    /// Critical point Density, in lbm per cubic foot
    /// </summary>
    internal const double DensityCriticalPoint_lbmFT3 = 20.10180331;
    /// <summary>
    /// Critical point specific Enthalpy, in kJoule per kilogram
    /// </summary>
    internal const double EnthalpyCriticalPoint_kjKG = 2084.256263;
    /// <summary>
    /// Critical point specific Enthalpy, in Joule per kilogram
    /// </summary>
    internal const double EnthalpyCriticalPoint_jKG = 2084256.263;
    /// <summary>
    /// Critical point specific Enthalpy, in British thermal unit (IT) per pound mass
    /// </summary>
    internal const double EnthalpyCriticalPoint_btuLBM = 896.6685645;
    /// <summary>
    /// Critical point specific Entropy, in kJoule per kilogram-kelvin
    /// </summary>
    internal const double EntropyCriticalPoint_kjKGK = 4.406961904;
    /// <summary>
    /// Critical point specific Entropy, in Joule per kilogram-kelvin
    /// </summary>
    internal const double EntropyCriticalPoint_jKGK = 4406.961904;
    /// <summary>
    /// Critical point specific Entropy, in British thermal unit (IT) per pound mass-degree Rankine
    /// </summary>
    internal const double EntropyCriticalPoint_btuLBMR = 1.053289174;
    /// <summary>
    /// Triple point Temperature, in Kelvin
    /// </summary>
    internal const double TemperatureTriplePoint_K = 273.16;
    /// <summary>
    /// Triple point Temperature, in degrees Rankine
    /// </summary>
    internal const double TemperatureTriplePoint_R = 491.688;
    /// <summary>
    /// Triple point Temperature, in degrees Fahrenheit
    /// </summary>
    internal const double TemperatureTriplePoint_F = 32.018;
    /// <summary>
    /// Triple point Pressure, in MegaPascal
    /// </summary>
    internal const double PressureTriplePoint_MPa = 0.000611654;
    /// <summary>
    /// Triple point Pressure, in pounds per square inch - absolute
    /// </summary>
    internal const double PressureTriplePoint_psia = 0.088713034;
    /// <summary>
    /// Triple point Density, in kilograms per cubic meter
    /// </summary>
    internal const double DensityTriplePoint_kgM3 = 999.79252;
    /// <summary>
    /// Triple point Density, in pounds mass per cubic foot
    /// </summary>
    internal const double DensityTriplePoint_lbmFT3 = 62.41500802;
    /// <summary>
    /// Molar mass, in grams per mole
    /// </summary>
    internal const double MolarMass_gMOL = 18.015268;
    /// <summary>
    /// Gas constant, in kJ/kg-K
    /// </summary>
    internal const double GasConstant_kjKGK = 0.46151805;
}
