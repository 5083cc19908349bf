using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known area units
	/// of measure.
	/// </summary>
	public enum AreaUnitType
	{
		/// <summary>
		/// Square inches.
		/// </summary>
		[Description("Inch")]
		InchesSquared = 0,

		/// <summary>
		/// Square meters.
		/// </summary>		
		[Description("Meter")]
		MetersSquared = 1,

		/// <summary>
		/// Square feet.
		/// </summary>		
		[Description("Feet")]
		FeetSquared = 2
	}
}
