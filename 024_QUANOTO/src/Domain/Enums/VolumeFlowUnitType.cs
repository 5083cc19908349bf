using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known volume flow units of measure.
	/// </summary>
	public enum VolumeFlowUnitType
	{
		/// <summary>
		/// Cubic feet per minute.
		/// </summary>
		[Description("CFM")]
			CubicFeetMinute = 0,

		/// <summary>
		/// Liter per second.
		/// </summary>
		[Description("L/s")]
			LiterPerSecond = 1
	}
}
