/*
 * Holds connection sizes as a list of UnitConnectionSize rows, plus one set of the same five texts
 * on the parent itself.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
	public class UnitConnectionDetails
	{
		public List<UnitConnectionSize> Connections { get; set; }
		public string System { get; set; }
		public string SuctionLine { get; set; }
		public string LiquidLine { get; set; }
		public string HotGasBypass { get; set; }
		public string HotGasReheat { get; set; }
	}

	/// <summary>
	/// One row of system, suction line, liquid line, hot gas bypass and hot gas reheat texts.
	/// </summary>
	public class UnitConnectionSize
	{
		public string System { get; set; }
		public string SuctionLine { get; set; }
		public string LiquidLine { get; set; }
		public string HotGasBypass { get; set; }
		public string HotGasReheat { get; set; }
	}
}
