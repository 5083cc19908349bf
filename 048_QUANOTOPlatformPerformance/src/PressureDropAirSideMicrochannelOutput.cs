/*
 * Reports an air-side pressure drop for microchannel coils: the base class keeps the drop in psi
 * and in inches of water, the Reynolds number and the length, and this class adds the correlation
 * used.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class PressureDropAirSideMicrochannelOutput : PressureDropAirSideOutput
	{
		internal readonly PressureDropCorrelationAirSideMicrochannel Correlation;

		internal PressureDropAirSideMicrochannelOutput( PressureDropCorrelationAirSideMicrochannel correlation, double pressureDrop_psi, double pressureDrop_inwg,
					double Re, double characteristicLength_ft ) : base( pressureDrop_psi, pressureDrop_inwg, Re, characteristicLength_ft )
		{
			this.Correlation = correlation;
		}
	}
}
