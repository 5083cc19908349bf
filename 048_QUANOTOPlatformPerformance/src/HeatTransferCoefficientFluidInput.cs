/*
 * Bundles a fluid stream state, its velocity in ft/s and a length in feet as read-only input for a
 * fluid-side heat transfer coefficient calculation.
 */
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
	internal class HeatTransferCoefficientFluidInput
	{
		internal readonly FluidStreamPoint Fluid;
		internal readonly double Velocity_ftSEC;
		internal readonly double Length_ft;

		public HeatTransferCoefficientFluidInput( FluidStreamPoint fluid, double velocity_ftSEC, double length_ft )
		{
			this.Fluid = fluid;
			this.Velocity_ftSEC = velocity_ftSEC;
			this.Length_ft = length_ft;
		}
	}
}
