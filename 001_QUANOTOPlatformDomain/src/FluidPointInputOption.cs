/*
 * Names each pair of fluid properties that can fix a fluid point, with fixed numeric values and
 * many alias names that map onto them. An alias is only a second name: it parses, compares and
 * stores as the same number as its target, so a switch on this enum cannot tell an alias from the
 * member it points to.
 */
namespace QUANOTO.Platform.Domain
{
	public enum FluidPointInputOption
	{
		/// <summary>
		/// Unassigned is 0, so a default or never-set field of this type reads as Unassigned.
		/// </summary>
		Unassigned = 0,
		PressureAndTemperature = 1,
		/// <summary>
		/// Declared out of numeric order; the used numbers are 0 to 3 and 5 to 9, so a stored 4
		/// matches no name.
		/// </summary>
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
		/// <summary>
		/// Where a value has several names, .NET does not specify which one ToString or string
		/// serialization returns, so output may show an alias.
		/// </summary>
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
		SaturatedTemperatureAndActualTemperature = TemperatureAndSaturationTemperature,
		// Names the performance engine uses, each for the pair its callers pass as input1, input2.
		Pressure_Temperature = PressureAndTemperature,
		Pressure__Temperature = PressureAndTemperature,
		PressureTemp = PressureAndTemperature,
		PressureAndTemp = PressureAndTemperature,
		TempPressure = PressureAndTemperature,
		PressurePsiaateTemperatureDegF = PressureAndTemperature,
		Temperature = PressureAndTemperature,
		VolumetricConcentrationAndGlycolType = PressureAndTemperature,
		Quality = TemperatureAndQuality,
		TempQuality = TemperatureAndQuality,
		TU = TemperatureAndQuality,
		SatCondensingTempF = TemperatureAndQuality,
		PressureTemperatureQuality = TemperatureAndQuality,
		DryBulbAndPressure = TemperatureAndQuality,
		P_T = TemperatureAndSaturationTemperature,
		TandDeltaT = TemperatureAndSaturationTemperature,
		TemperatureSaturatedTemperature = TemperatureAndSaturationTemperature,
		TemperatureSaturationAndTemperature = TemperatureAndSaturationTemperature,
		TemperatureTemperatureSaturation = TemperatureAndSaturationTemperature,
		PT = PressureAndQuality,
		Pressure = PressureAndQuality,
		Pressure_Quality = PressureAndQuality,
		PressureAndVaporFraction = PressureAndQuality,
		PressurePsiaateQualityPercent = PressureAndQuality,
		PRESSURE_PSIG = PressureAndQuality,
		PH = PressureAndEnthalpy,
		HP = PressureAndEnthalpy,
		Pressure_Enthalpy = PressureAndEnthalpy,
		PressurePsiaateEnthalpyBtuPerLb = PressureAndEnthalpy
	}
}
