using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known mass units of measure.
	/// </summary>
	public enum MassUnitType
	{
		/// <summary>
		/// US Pound.
		/// </summary>
		[Description("lb")]
			Pound = 0,

		/// <summary>
		/// Kilogram.
		/// </summary>
		[Description("kg")]
			Kilogram = 1,

		/// <summary>
		/// Grain.
		/// </summary>
		[Description("gr")]
		Grain = 2
	}
}
