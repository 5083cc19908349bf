/*
 * Two category and value text pairs side by side, left and right.
 */
namespace QUANOTO.Platform.Reporting
{
	public class ReportGenericDetail2
	{
		public string LeftCategory { get; set; }
		public string LeftValue { get; set; }
		public string RightCategory { get; set; }
		public string RightValue { get; set; }
	}
}
