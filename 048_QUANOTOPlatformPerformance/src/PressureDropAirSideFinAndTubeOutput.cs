/*
 * Reports an air-side pressure drop for fin-and-tube coils: the base class keeps the drop in psi
 * and in inches of water, the Reynolds number and the length, and this class adds the correlation
 * used.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class PressureDropAirSideFinAndTubeOutput : PressureDropAirSideOutput
	{
		internal readonly PressureDropCorrelationAirSideFinAndTube Correlation;

		internal PressureDropAirSideFinAndTubeOutput( PressureDropCorrelationAirSideFinAndTube correlation, double pressureDrop_psi, double pressureDrop_inwg,
						double Re, double characteristicLength_ft ) : base( pressureDrop_psi, pressureDrop_inwg, Re, characteristicLength_ft )
		{
			this.Correlation = correlation;
		}
	}
}
