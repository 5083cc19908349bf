using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known time units of measure.
	/// </summary>
	public enum TimeUnitType
	{
		/// <summary>
		/// Hour.
		/// </summary>
		[Description("hr")]
			Hour = 0,

		/// <summary>
		/// Second.
		/// </summary>
		[Description("s")]
			Second = 1,

		/// <summary>
		/// Minutes.
		/// </summary>
		[Description("min")]
		Minute = 2
	}
}
