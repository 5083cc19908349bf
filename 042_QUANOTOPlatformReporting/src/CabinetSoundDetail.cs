/*
 * One named row of a sound table, stored as text, with one value property for each numbered column
 * from 63 through 8000.
 */
namespace QUANOTO.Platform.Reporting
{
	public class CabinetSoundDetail
	{
		public string Name { get; set; }
		public string Value63 { get; set; }
		public string Value125 { get; set; }
		public string Value250 { get; set; }
		public string Value500 { get; set; }
		public string Value1000 { get; set; }
		public string Value2000 { get; set; }
		public string Value4000 { get; set; }
		public string Value8000 { get; set; }
	}
}
