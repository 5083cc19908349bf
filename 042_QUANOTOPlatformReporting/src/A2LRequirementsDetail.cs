/*
 * Holds one table row of preformatted text values for an A2L requirements section, and inherits
 * the optional row number and odd-row flag from RowDetail.
 */
namespace QUANOTO.Platform.Reporting
{
	public class A2LRequirementsDetail : RowDetail
	{
		public string LargestCircuitCharge { get; set; }
		public string MinimumCirculationAirflow { get; set; }
		public string MinimumRoomArea { get; set; }
		public string MinimumRoomArea1 { get; set; }
		public string MinimumRoomArea2 { get; set; }
		public string MinimumRoomArea3 { get; set; }
		public string MinimumRoomArea4 { get; set; }
	}
}
