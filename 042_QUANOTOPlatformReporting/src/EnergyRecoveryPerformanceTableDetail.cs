/*
 * One performance table row: a category and title with summer and winter values as text.
 */
namespace QUANOTO.Platform.Reporting
{
	public class EnergyRecoveryPerformanceTableDetail
	{
		public string Category { get; set; }
		public string Title { get; set; }
		public string Summer { get; set; }
		public string Winter { get; set; }
	}
}
