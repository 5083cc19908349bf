namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Constants for R410A kept in several unit systems side by side; a change to one value needs
/// matching changes to its other units.
/// </summary>
readonly struct FluidProperties_R410A
{
    /// <summary>
    /// Critical point Temperature, in Kelvin
    /// </summary>
    internal const double TemperatureCriticalPoint_K = 344.4924046;
    /// <summary>
    /// Critical point Temperature, in degrees Rankine
    /// </summary>
    internal const double TemperatureCriticalPoint_R = 620.08632828;
    /// <summary>
    /// Critical point Temperature, in degrees Fahrenheit
    /// </summary>
    internal const double TemperatureCriticalPoint_F = 160.41632828;
    /// <summary>
    /// Critical point Pressure in MPa
    /// </summary>
    internal const double PressureCriticalPoint_MPa = 4.901055719;
    /// <summary>
    /// Critical point Pressure in psia
    /// </summary>
    internal const double PressureCriticalPoint_psia = 710.838034;
    /// <summary>
    /// Critical point Density, in kg per cubic meter
    /// </summary>
    internal const double DensityCriticalPoint_kgM3 = 459.0771448;
    /// <summary>
    /// Critical point Density, in lbm per cubic foot
    /// </summary>
    internal const double DensityCriticalPoint_lbmFT3 = 28.6592499;
    /// <summary>
    /// Critical point specific Enthalpy, in kJoule per kilogram
    /// </summary>
    internal const double EnthalpyCriticalPoint_kjKG = 368.6009121;
    /// <summary>
    /// Critical point specific Enthalpy, in Joule per kilogram
    /// </summary>
    internal const double EnthalpyCriticalPoint_jKG = 368600.9121;
    /// <summary>
    /// Critical point specific Enthalpy, in British thermal unit (IT) per pound mass
    /// </summary>
    internal const double EnthalpyCriticalPoint_btuLBM = 158.5759182;
    /// <summary>
    /// Critical point specific Entropy, in kJoule per kilogram-kelvin
    /// </summary>
    internal const double EntropyCriticalPoint_kjKGK = 1.518237715;
    /// <summary>
    /// Critical point specific Entropy, in Joule per kilogram-kelvin
    /// </summary>
    internal const double EntropyCriticalPoint_jKGK = 1518.237715;
    /// <summary>
    /// Critical point specific Entropy, in British thermal unit (IT) per pound mass-degree Rankine
    /// </summary>
    internal const double EntropyCriticalPoint_btuLBMR = 0.362867523;
    /// <summary>
    /// Triple point Temperature, in Kelvin
    /// </summary>
    internal const double TemperatureTriplePoint_K = 142.8860857;
    /// <summary>
    /// Triple point Temperature, in degrees Rankine
    /// </summary>
    internal const double TemperatureTriplePoint_R = 257.1949542;
    /// <summary>
    /// Triple point Temperature, in degrees Fahrenheit
    /// </summary>
    internal const double TemperatureTriplePoint_F = -202.475046;
    /// <summary>
    /// Triple point Pressure, in MegaPascal
    /// </summary>
    internal const double PressureTriplePoint_MPa = 0.000117903;
    /// <summary>
    /// Triple point Pressure, in pounds per square inch - absolute
    /// </summary>
    internal const double PressureTriplePoint_psia = 0.017100313;
    /// <summary>
    /// Triple point Density, in kilograms per cubic meter
    /// </summary>
    internal const double DensityTriplePoint_kgM3 = 1580.489817;
    /// <summary>
    /// Triple point Density, in pounds mass per cubic foot
    /// </summary>
    internal const double DensityTriplePoint_lbmFT3 = 98.66675597;
    /// <summary>
    /// Molar mass, in grams per mole
    /// </summary>
    internal const double MolarMass_gMOL = 72.58541424;
    /// <summary>
    /// Gas constant, in kJ/kg-K
    /// </summary>
    internal const double GasConstant_kjKGK = 0.114547253;
}
