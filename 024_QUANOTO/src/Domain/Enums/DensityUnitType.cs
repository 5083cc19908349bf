using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known density units of measure.
	/// </summary>
	public enum DensityUnitType
	{
		/// <summary>
		/// Pound per foot cubed.
		/// </summary>
		[Description("Pound/Foot³")]
			PoundPerFootCubed = 0,

		/// <summary>
		/// Kilogram per meter cubed.
		/// </summary>
		[Description("Kilogram/Meter³")]
			KilogramPerMeterCubed = 1
	}
}
