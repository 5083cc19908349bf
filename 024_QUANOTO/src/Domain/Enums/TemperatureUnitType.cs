using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known temperature units
	/// of measure.
	/// </summary>
	public enum TemperatureUnitType
	{
		/// <summary>
		/// Celsius.
		/// </summary>
		[Description("degC")]
		Celsius = 0,

		/// <summary>
		/// Fahrenheit.
		/// </summary>
		[Description("degF")]
		Fahrenheit,

		/// <summary>
		/// Kelvin.
		/// </summary>
		[Description("K")]
		Kelvin,

		/// <summary>
		/// Rankine.
		/// </summary>
		[Description("R")]
		Rankine
	}
}
