using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known fan speeds.
	/// </summary>
	public enum FanSpeed
	{
		/// <summary>
		/// Low speed.
		/// </summary>
		[Description("Low")]
			Low = 1,

		/// <summary>
		/// Medium speed.
		/// </summary>
		[Description("Medium")]
			Medium,

		/// <summary>
		/// High speed.
		/// </summary>
		[Description("High")]
			High
	}
}
