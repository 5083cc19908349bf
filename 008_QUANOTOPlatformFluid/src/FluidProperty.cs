namespace QUANOTO.Platform.Fluid;

/// <summary>
/// The SI units named here differ from the Rankine, psia and Btu units held in the loaded tables.
/// </summary>
enum FluidProperty
{
    /// <summary>
    /// Thermal conductivity, in W/m-K.
    /// </summary>
    ConductivityThermal,
    /// <summary>
    /// Density (inverse specific volume, or mass per VOLUME) in kg/m-3.
    /// </summary>
    Density,
    /// <summary>
    /// Specific Enthalpy in kJ/kg.
    /// </summary>
    Enthalpy,
    /// <summary>
    /// Specific Entropy in kJ/kg-K.
    /// </summary>
    Entropy,
    /// <summary>
    /// Prandtl number.
    /// </summary>
    Prandtl,
    /// <summary>
    /// Pressure in MPa.
    /// </summary>
    Pressure,
    /// <summary>
    /// Specific heat capacity, in kJ/kg-K.
    /// </summary>
    SpecificHeat,
    /// <summary>
    /// Surface tension in N/M.
    /// </summary>
    SurfaceTension,
    /// <summary>
    /// Temperature in Kelvin.
    /// </summary>
    Temperature,
    /// <summary>
    /// Saturation (Bubble or Dew) Temperature in Kelvin.
    /// </summary>
    TemperatureSaturation,
    /// <summary>
    /// Dynamic ("absolute") viscosity, in Pa-sec.
    /// </summary>
    ViscosityDynamic,
    /// <summary>
    /// Specific volume (inverse mass density) in m3/kg.
    /// </summary>
    VolumeSpecific,
}
