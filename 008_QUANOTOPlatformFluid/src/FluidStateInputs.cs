namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Names which physical quantity each of the two double inputs carries; the order within each pair
/// matters.
/// </summary>
enum FluidStateInputs
{
    /// <summary>
    /// InputDouble1 = Pressure, InputDouble2 = Actual Temperature
    /// </summary>
    PressureAndActualTemperature,
    /// <summary>
    /// InputDouble1 = Actual Temperature, InputDouble2 = Saturation (Bubble or Dew) Temperature
    /// </summary>
    ActualTemperatureAndSaturationTemperature,
    /// <summary>
    /// InputDouble1 = Pressure, InputDouble2 = Vapor quality (0.0-1.0)
    /// </summary>
    TwoPhasePressureAndQuality,
    /// <summary>
    /// InputDouble1 = Saturation (Bubble or Dew) Temperature, InputDouble2 = Vapor quality (0.0-1.0)
    /// </summary>
    TwoPhaseSaturationTemperatureAndQuality,
    /// <summary>
    /// InputDouble1 = Pressure, InputDouble2 = Enthalpy (per unit mass)
    /// </summary>
    PressureAndEnthalpy,
    /// <summary>
    /// InputDouble1 = Temperature, InputDouble2 = Enthalpy (per unit mass)
    /// </summary>
    TemperatureAndEnthalpy,
    /// <summary>
    /// InputDouble1 = Pressure, InputDouble2 = Entropy (per unit mass)
    /// </summary>
    PressureAndEntropy,
    // Names the performance engine uses, each for the pair its callers pass as input1, input2.
    PT = PressureAndActualTemperature,
    TemperaturePressureGiven = PressureAndActualTemperature,
    TTSAT = ActualTemperatureAndSaturationTemperature,
    PRESSURE_TEMPERATURE = ActualTemperatureAndSaturationTemperature,
    TemperaturePressure = ActualTemperatureAndSaturationTemperature,
    TemperaturePressureKnown = ActualTemperatureAndSaturationTemperature,
    TemperatureAndDeltaT = ActualTemperatureAndSaturationTemperature,
    TemperatureSaturationAndTemperature = ActualTemperatureAndSaturationTemperature,
    TX = TwoPhasePressureAndQuality,
    PressureQuality = TwoPhasePressureAndQuality,
    VaporQualityPressure = TwoPhasePressureAndQuality,
    SVAP = TwoPhaseSaturationTemperatureAndQuality,
    SATURATION_PRESSURE = TwoPhaseSaturationTemperatureAndQuality,
    TemperatureQuality = TwoPhaseSaturationTemperatureAndQuality,
    TemperatureQualityKnown = TwoPhaseSaturationTemperatureAndQuality,
    TemperatureVaporQuality = TwoPhaseSaturationTemperatureAndQuality,
    DewPointTemperatureSaturation = TwoPhaseSaturationTemperatureAndQuality,
    P_H = PressureAndEnthalpy,
    PRESSURE_ENTHALPY = PressureAndEnthalpy,
    PressureEnthalpy = PressureAndEnthalpy,
    PressureEnthalpyGiven = PressureAndEnthalpy,
    PS = PressureAndEntropy,
    PRESSURE_ENTROPY = PressureAndEntropy,
    PressureAndEntropySpecific = PressureAndEntropy,
    Entropy_pressure = PressureAndEntropy,
}
