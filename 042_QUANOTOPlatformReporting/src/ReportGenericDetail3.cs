/*
 * Three category and value text pairs side by side: left, middle and right.
 */
namespace QUANOTO.Platform.Reporting
{
	public class ReportGenericDetail3
	{
		public string LeftCategory { get; set; }
		public string LeftValue { get; set; }
		public string MiddleCategory { get; set; }
		public string MiddleValue { get; set; }
		public string RightCategory { get; set; }
		public string RightValue { get; set; }
	}
}
