/*
 * Bundles an air state and its velocity in ft/s as read-only input for an air-side heat transfer
 * coefficient calculation.
 */
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
	internal class HeatTransferCoefficientAirSideInput
	{
		internal readonly AirStreamPoint Air;
		internal readonly double Velocity_ftSEC;

		public HeatTransferCoefficientAirSideInput( AirStreamPoint air, double velocity_ftSEC )
		{
			this.Air = air;
			this.Velocity_ftSEC = velocity_ftSEC;
		}
	}
}
