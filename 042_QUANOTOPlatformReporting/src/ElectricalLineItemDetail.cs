/*
 * One electrical table row as text: a name and quantity, then the power, voltage, phase, RPM, FLA
 * and RLA values.
 */
namespace QUANOTO.Platform.Reporting
{
	public class ElectricalLineItemDetail
	{
		public string Name { get; set; }
		public string Quantity { get; set; }
		public string Power { get; set; }
		public string Voltage { get; set; }
		public string Phase { get; set; }
		public string RPM { get; set; }
		public string FLA { get; set; }
		public string RLA { get; set; }
	}
}
