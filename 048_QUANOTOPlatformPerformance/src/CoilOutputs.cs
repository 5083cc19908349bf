/*
 * Holds the results of a coil calculation: total capacity, leaving fluid temperature, fluid
 * pressure loss and saturation temperature, plus per-circuit refrigerant values in arrays sized
 * for three circuits.
 */
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
	internal class CoilOutputs
	{
		internal double Capacity;
		internal double LeavingFluidTemp;
		internal double PressureLoss_fluid;
		internal double[] PressureLoss_ref = new double[3];
		internal double[] CapacityPerCircuit = new double[3];
		internal FluidPoint[] RefrigerantOutlet = new FluidPoint[3];
		internal double[] mdot_ref = new double[3];
		internal int N_tubes;
		internal double SaturationTemp_F;
	}
}
