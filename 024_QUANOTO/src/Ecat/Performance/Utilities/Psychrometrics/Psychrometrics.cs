/*
 * Defines the enumerations that select which psychrometric engine is in use and which pair of
 * known air properties describes a state.
 */
using QUANOTO.Ecat.Performance.Utilities.Interfaces;

namespace QUANOTO.Ecat.Performance.Utilities.Psychrometrics
{
	public enum PsychrometricEngineType
	{
		/// <summary>
		/// Zero is the default value of an uninitialized enum field, so an engine type that was
		/// never set reads as Unassigned.
		/// </summary>
		Unassigned = 0,
		EcatEngine = 1,
		HdEngine = 2,
		HwDryAirEngine = 3,
		HwEngine = 4,
		HwWaterEngine = 5,
		KnebelEngine = 6
	}

	public enum PsychrometricInputOption
	{
		DryBulbAndGrains = 0,
		DryBulbAndWetBulb = 1,
		DryBulbAndRelativeHumidity = 2,
		DryBulbAndEnthalpy = 3,
		DryBulbAndDensity = 4,
		DryBulbAndDewPoint = 5,
		DryBulbAndHumidityRatio = 6,

		GrainsAndDensity = 7,
		GrainsAndRelativeHumidity = 8,
		GrainsAndWetBulb = 9,
		GrainsAndEnthalpy = 10,

		WetBulbAndRelativeHumidity = 11,
		EnthalpyAndRelativeHumidity = 12,
		DewPointAndRelativeHumidity = 13,
		EnthalpyAndWetBulb = 14,
		DewPointAndWetBulb = 15,
		DewPointAndEnthalpy = 16
	}
}
