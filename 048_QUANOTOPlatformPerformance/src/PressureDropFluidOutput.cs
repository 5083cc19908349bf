/*
 * Records a fluid-side pressure drop result as read-only fields: the correlation used, the drop in
 * psi, the Reynolds number and the characteristic length in feet.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class PressureDropFluidOutput
	{
		internal readonly PressureDropCorrelationFluid Correlation;
		internal readonly double PressureDrop_psi;
		internal readonly double Reynolds;
		internal readonly double CharacteristicLength_ft;

		internal PressureDropFluidOutput( PressureDropCorrelationFluid correlation, double pressureDrop_psi, double Re, double characteristicLength_ft )
		{
			this.Correlation = correlation;
			PressureDrop_psi = pressureDrop_psi;
			Reynolds = Re;
			CharacteristicLength_ft = characteristicLength_ft;
		}
	}
}
