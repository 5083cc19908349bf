/*
 * Bundles an air state, the entering fluid state and the air velocity as read-only input for an
 * air-side pressure drop calculation. Velocity_ftSEC is an alias that returns the
 * minimum-free-flow velocity passed to the constructor.
 */
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
	internal class PressureDropAirSideInput
	{
		internal readonly AirStreamPoint Air;
		internal readonly FluidStreamPoint FluidEntering;
		internal readonly double VelocityMinimumFreeFlow_ftSEC;

		internal double Velocity_ftSEC
		{
			get { return VelocityMinimumFreeFlow_ftSEC; }
		}

		internal PressureDropAirSideInput( AirStreamPoint air, FluidStreamPoint enteringFluid, double velocity_ftSEC )
		{
			this.Air = air;
			this.FluidEntering = enteringFluid;
			this.VelocityMinimumFreeFlow_ftSEC = velocity_ftSEC;
		}
	}
}
