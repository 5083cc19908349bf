/*
 * COM-visible interface adding a target capacity and a maximum reheat capacity factor to the
 * air-to-refrigerant exchanger contract.
 */
using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Performance;

[Guid("4B7C99BF-6769-11D2-9FD6-00C0DFBF2EE1")]
internal interface IHeatExchangerDxReheat : IHeatExchangerAirToRefrigerant
{
	[DispId(KnownProperties.DispIDTargetCapacity)]
	public double TargetCapacity { get; set; }

	[DispId(20210429)]
	public double MaxReheatCapacityFactor { get; set; }
}
