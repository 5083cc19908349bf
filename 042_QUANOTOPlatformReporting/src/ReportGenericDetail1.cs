/*
 * One report row pairing a category label with its value text.
 */
namespace QUANOTO.Platform.Reporting
{
	public class ReportGenericDetail1
	{
		public string Category { get; set; }
		public string Value { get; set; }
	}
}
