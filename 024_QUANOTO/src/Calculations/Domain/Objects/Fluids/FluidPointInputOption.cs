namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
    /// <summary>
    /// Enumeration containing all known combinations of property inputs for fluid
    /// points.
    /// </summary>
    public enum FluidPointInputOption
    {
        /// <summary>
        /// Unassigned value.
        /// </summary>
        Unassigned = 0,

        /// <summary>
        /// Temperature and pressure combination.
        /// </summary>
        PressureAndTemperature = 1,

        /// <summary>
        /// Pressure and quality combination.
        /// </summary>
        PressureAndQuality = 5,

        /// <summary>
        /// Pressure and enthalpy combination.
        /// </summary>
        PressureAndEnthalpy = 6,

        /// <summary>
        /// Pressure and entropy combination.
        /// </summary>
        PressureAndEntropy = 7,

        /// <summary>
        /// Temperature and saturation temperature combination.
        /// </summary>
        TemperatureAndSaturationTemperature = 9,

        /// <summary>
        /// Temperature and quality combination.
        /// </summary>
        TemperatureAndQuality = 2,

        /// <summary>
        /// Temperature and enthalpy combination.
        /// </summary>
        TemperatureAndEnthalpy = 3,

        /// <summary>
        /// Entropy and saturation temperature combination.
        /// </summary>
        EntropyAndSaturationTemperature = 8
    }
}
