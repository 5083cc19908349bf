namespace QUANOTO.Platform.Domain
{
	public enum FluidPointInputOption
	{
		/// <summary>
		/// Values are explicit and not in order; 4 is unused, and Unassigned is the zero default.
		/// </summary>
		Unassigned = 0,
		PressureAndTemperature = 1,
		TemperatureAndSaturationTemperature = 9,
		TemperatureAndQuality = 2,
		TemperatureAndEnthalpy = 3,
		PressureAndQuality = 5,
		PressureAndEnthalpy = 6,
		PressureAndEntropy = 7,
		EntropyAndSaturationTemperature = 8,
		// Names that the calculation library's engines use for the same inputs, in the order
		// their callers pass them (TemperatureAndPressure and EnthalpyAndPressure take the
		// pressure first).
		PressureTemperature = PressureAndTemperature,
		TemperatureAndPressure = PressureAndTemperature,
		TemperatureQuality = TemperatureAndQuality,
		TemperatureAndSaturationRatio = TemperatureAndQuality,
		TemperatureEnthalpy = TemperatureAndEnthalpy,
		PressureQuality = PressureAndQuality,
		PressureAndSaturationRatio = PressureAndQuality,
		PressureEnthalpy = PressureAndEnthalpy,
		EnthalpyAndPressure = PressureAndEnthalpy,
		PressureEntropy = PressureAndEntropy,
		Entropy_SatTemp = EntropyAndSaturationTemperature,
		TemperatureAndEntropy = EntropyAndSaturationTemperature,
		TemperatureUnknownSaturationTemperature = TemperatureAndSaturationTemperature,
		SaturatedTemperatureAndActualTemperature = TemperatureAndSaturationTemperature
	}
}
