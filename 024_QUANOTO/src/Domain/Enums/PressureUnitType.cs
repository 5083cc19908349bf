using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known pressure units
	/// of measure.
	/// </summary>
	public enum PressureUnitType
	{
		/// <summary>
		/// Inches of water.
		/// </summary>
		[Description("in/w")]
		InchesOfWater = 0,

		/// <summary>
		/// Mega pascals.
		/// </summary>
		[Description("MPa")]
		MegaPascal,

		/// <summary>
		/// Kilo pascals.
		/// </summary>
		[Description("kPa")]
		KiloPascal,

		/// <summary>
		/// Pascals.
		/// </summary>
		[Description("Pa")]
		Pascal,

		/// <summary>
		/// Pounds per square inch.
		/// </summary>
		[Description("PSI")]
		PoundsSquareInch,

		/// <summary>
		/// Inch of mercury.
		/// </summary>
		[Description("in/Hg")]
		InchOfMercury
	}
}
