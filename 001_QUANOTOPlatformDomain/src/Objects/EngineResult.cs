using QUANOTO.Platform.Domain.Interface;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
	/// <summary>
	/// Collects what one run produces: the unit output, the candidate fans for each air stream, the
	/// report values and the heat staging availability.
	/// </summary>
	public class EngineResult
	{
		public UnitOutput UnitOutput { get; set; }
		public List<IFanAssemblyForSelection> FansSupplyAir { get; set; }
		public List<IFanAssemblyForSelection> FansExhaustAir { get; set; }
		public List<IFanAssemblyForSelection> FansReturnAir { get; set; }
		// ideally this would go in its own object for consistency with all other parts of output file, but this is much easier as it's already calculated
		// are there going to be reasons why you want to calculate outputs without this calculation? not likely. Fine to leave here.
		public PerformanceValues ReportDictionary { get; set; }
		public HeatStagingAvailability HeatStagingAvailability { get; set; }
    }
}
