namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Constants for R454B kept in several unit systems side by side; a change to one value needs
/// matching changes to its other units.
/// </summary>
readonly struct FluidProperties_R454B
{
    /// <summary>
    /// Critical point Temperature, in Kelvin
    /// </summary>
    internal const double TemperatureCriticalPoint_K = 351.2537407;
    /// <summary>
    /// Critical point Temperature, in degrees Rankine
    /// </summary>
    internal const double TemperatureCriticalPoint_R = 632.2567332;
    /// <summary>
    /// Critical point Temperature, in degrees Fahrenheit
    /// </summary>
    internal const double TemperatureCriticalPoint_F = 172.5867332;
    /// <summary>
    /// Critical point Pressure in MPa
    /// </summary>
    internal const double PressureCriticalPoint_MPa = 5.266946576;
    /// <summary>
    /// Critical point Pressure in psia
    /// </summary>
    internal const double PressureCriticalPoint_psia = 763.9060161;
    /// <summary>
    /// Critical point Density, in kg per cubic meter
    /// </summary>
    internal const double DensityCriticalPoint_kgM3 = 443.0328149;
    /// <summary>
    /// Critical point Density, in lbm per cubic foot
    /// </summary>
    internal const double DensityCriticalPoint_lbmFT3 = 27.6576351;
    /// <summary>
    /// Critical point specific Enthalpy, in kJoule per kilogram
    /// </summary>
    internal const double EnthalpyCriticalPoint_kjKG = 392.459027;
    /// <summary>
    /// Critical point specific Enthalpy, in Joule per kilogram
    /// </summary>
    internal const double EnthalpyCriticalPoint_jKG = 392459.027;
    /// <summary>
    /// Critical point specific Enthalpy, in British thermal unit (IT) per pound mass
    /// </summary>
    internal const double EnthalpyCriticalPoint_btuLBM = 168.8399256;
    /// <summary>
    /// Critical point specific Entropy, in kJoule per kilogram-kelvin
    /// </summary>
    internal const double EntropyCriticalPoint_kjKGK = 1.584837176;
    /// <summary>
    /// Critical point specific Entropy, in Joule per kilogram-kelvin
    /// </summary>
    internal const double EntropyCriticalPoint_jKGK = 1584.837176;
    /// <summary>
    /// Critical point specific Entropy, in British thermal unit (IT) per pound mass-degree Rankine
    /// </summary>
    internal const double EntropyCriticalPoint_btuLBMR = 0.378785176;
    /// <summary>
    /// Triple point Temperature, in Kelvin
    /// </summary>
    internal const double TemperatureTriplePoint_K = 126.7171564;
    /// <summary>
    /// Triple point Temperature, in degrees Rankine
    /// </summary>
    internal const double TemperatureTriplePoint_R = 228.0908815;
    /// <summary>
    /// Triple point Temperature, in degrees Fahrenheit
    /// </summary>
    internal const double TemperatureTriplePoint_F = -231.5791185;
    /// <summary>
    /// Triple point Pressure, in MegaPascal
    /// </summary>
    internal const double PressureTriplePoint_MPa = 0.00000843607;
    /// <summary>
    /// Triple point Pressure, in pounds per square inch - absolute
    /// </summary>
    internal const double PressureTriplePoint_psia = 0.001223548;
    /// <summary>
    /// Triple point Density, in kilograms per cubic meter
    /// </summary>
    internal const double DensityTriplePoint_kgM3 = 1459.580372;
    /// <summary>
    /// Triple point Density, in pounds mass per cubic foot
    /// </summary>
    internal const double DensityTriplePoint_lbmFT3 = 91.11862593;
    /// <summary>
    /// Molar mass, in grams per mole
    /// </summary>
    internal const double MolarMass_gMOL = 62.61363341;
    /// <summary>
    /// Gas constant, in kJ/kg-K
    /// </summary>
    internal const double GasConstant_kjKGK = 0.132789927;
}
