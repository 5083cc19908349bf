/*
 * Declares a psychrometric engine as a set of settable delegate properties instead of methods, so
 * each calculation can be assigned or replaced on its own at runtime. EngineType tags which engine
 * supplied the set. Callers invoke a property like a method, and one that was never assigned is
 * null, so invoking it throws a NullReferenceException.
 */
using QUANOTO.Ecat.Performance.Utilities.Psychrometrics;
using System;

namespace QUANOTO.Ecat.Performance.Utilities.Interfaces
{
	public interface IPsychrometricEngine
	{
		PsychrometricEngineType EngineType { get; set; }

		/// <summary>
		/// These ten DryBulbFrom delegates match, one to one by name, PsychrometricInputOption
		/// members 7 to 16, which are the input pairs that contain no dry-bulb value.
		/// </summary>
		Func<double, double, int, double> CalculateDryBulbFromGrainsAndDensity { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromGrainsAndRelativeHumidity { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromGrainsAndWetBulb { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromGrainsAndEnthalpy { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromWetBulbAndRelativeHumidity { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromEnthalpyAndRelativeHumidity { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromDewPointAndRelativeHumidity { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromEnthalpyAndWetBulb { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromDewPointAndWetBulb { get; set; }
		Func<double, double, int, double> CalculateDryBulbFromDewPointAndEnthalpy { get; set; }

		/// <summary>
		/// The four two-input Grains delegates match the options that pair dry bulb with wet bulb,
		/// relative humidity, enthalpy or density. The dew-point and humidity-ratio cases take
		/// fewer arguments.
		/// </summary>
		Func<double, double, int, double> CalculateGrainsFromDryBulbAndWetBulb { get; set; }
		Func<double, double, int, double> CalculateGrainsFromDryBulbAndRelativeHumidity { get; set; }
		Func<double, double, int, double> CalculateGrainsFromDryBulbAndEnthalpy { get; set; }
		Func<double, double, int, double> CalculateGrainsFromDryBulbAndDensity { get; set; }
		Func<double, int, double> CalculateGrainsFromDewPoint { get; set; }
		Func<double, double> CalculateGrainsFromHumidityRatio { get; set; }

		Func<double, double, int, double> CalculateWetbulb { get; set; }

		Func<double, double> CalculateHumidityRatio { get; set; }

		Func<double, double, int, double> CalculateRelativeHumidity { get; set; }

		Func<double, double, int, double> CalculateEnthalpy { get; set; }

		Func<double, double, int, double> CalculateDensity { get; set; }
		Func<double, double, int, double> CalculateDewPoint { get; set; }

		Func<double, double, int, double> CalculateSpecificHeatComplex { get; set; }
		/// <summary>
		/// Unlike the complex variant, this one takes a single double and no int argument.
		/// </summary>
		Func<double, double> CalculateSpecificHeatSimple { get; set; }
		Func<int, double> CalculateAtmosphericPressure { get; set; }

		Func<double, double, int, double> CalculateDynamicViscosity { get; set; }
		Func<double, double, int, double> CalculateThermalConductivity { get; set; }
		Func<double, double, int, double> CalculateKinematicViscosity { get; set; }
	}
}
