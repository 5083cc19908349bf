/*
 * One heat pump table row as text: outside, mixed and leaving air dry and wet bulb, three
 * capacities, HeatPumpCop and a failure mark, plus the RowDetail number and odd-row flag.
 */
namespace QUANOTO.Platform.Reporting
{
	public class HeatPumpTableDetail : RowDetail
	{
		public string OutsideAirDryBulb { get; set; }
		public string OutsideAirWetBulb { get; set; }
		public string MixedAirDryBulb { get; set; }
		public string MixedAirWetBulb { get; set; }
		public string LeavingAirDryBulb { get; set; }
		public string LeavingAirWetBulb { get; set; }
		public string HeatPumpCapacity { get; set; }
		public string HeatPumpIntegratedCapacity { get; set; }
		public string HeatPumpEnergyRecoveryCapacity { get; set; }
		public string HeatPumpCop { get; set; }
		public string FailureMark { get; set; }
	}
}
