using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known unit types
	/// that operate on a single axis of measure
	/// and whose value is simple value.
	/// </summary>
	public enum LengthUnitType
	{
		/// <summary>
		/// Feet.
		/// </summary>
		[Description("ft")]
		Feet = 0,

		/// <summary>
		/// Yards.
		/// </summary>		
		[Description("yrd")]
		Yards = 1,

		/// <summary>
		/// Meters.
		/// </summary>		
		[Description("m")]
		Meters = 2,

		/// <summary>
		/// Kilometers.
		/// </summary>
		[Description("km")]
		Kilometers = 3,

		/// <summary>
		/// Inches.
		/// </summary>
		[Description("in")]
		Inches = 4
	}
}
