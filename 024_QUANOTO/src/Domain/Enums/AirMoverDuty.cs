using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known air mover duties.
	/// </summary>
	public enum AirMoverDuty
	{
		/// <summary>
		/// Supply duty.
		/// </summary>
		[Description("Supply")]
		Supply = 0,

		/// <summary>
		/// Return duty.
		/// </summary>
		[Description("Return")]
		Return,

		/// <summary>
		/// Exhaust duty.
		/// </summary>
		[Description("Exhaust")]
		Exhaust,

		/// <summary>
		/// Condenser duty.
		/// </summary>
		[Description("Condenser")]
		Condenser
	}
}
