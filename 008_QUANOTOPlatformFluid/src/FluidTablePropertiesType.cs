namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Member order fixes the column order the loaders assume; the loaders use the offsets in
/// PropertyEngine_Water, not these names.
/// </summary>
enum FluidTablePropertiesType
{
    /// <summary>
    /// Columns lead by (and in order of): Saturation Temperature, Saturation Pressure, Density, Enthalpy, Entropy,
    /// Specific Heat, Thermal Conductivity, Dynamic Viscosity, Prandtl number, and Surface Tension.
    /// </summary>
    VariedSaturationTemperature,
    /// <summary>
    /// Columns lead by (and in order of): Saturation Pressure, Saturation Temperature, Density, Enthalpy, and Entropy.
    /// </summary>
    VariedSaturationPressure,
    /// <summary>
    /// Columns lead by (and in order of): Saturation Pressure, Saturation Temperature, Density, Enthalpy (many-leveled), Entropy, Dynamic Viscosity,
    /// Prandtl number, Specific Heat, Surface Tension, and Thermal Conductivity.
    /// </summary>
    VariedPressureAndEnthalpy,
    /// <summary>
    /// Columns lead by (and in order of): Saturation Pressure, Saturation Temperature, Enthalpy (many-leveled), and Entropy.
    /// </summary>
    VariedPressureAndEntropy,
    /// <summary>
    /// Columns lead by (and in order of): Saturation Pressure, Enthalpy (many-leveled), and Temperature.
    /// </summary>
    VariedPressureAndTemperature,
}
