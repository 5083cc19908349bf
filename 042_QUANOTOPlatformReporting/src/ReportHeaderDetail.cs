/*
 * Header texts for a report: a title, an address line that both constructors set to the same text,
 * and a version label.
 */
namespace QUANOTO.Platform.Reporting
{
	public class ReportHeaderDetail
	{
		public string Title { get; set; }
		public string Address { get; set; }
		/// <summary>
		/// Built on each read, so a null VersionApp yields only the prefix.
		/// </summary>
		public string Version => "ECat v" + VersionApp;
		public string VersionApp { get; set; }
		public ReportHeaderDetail() { Address = "100 Sample Road • Springfield, ST 00000 • 555-0100"; }
		public ReportHeaderDetail(string versionApp)
		{
			Address = "100 Sample Road • Springfield, ST 00000 • 555-0100";
			VersionApp = versionApp;
		}
	}
}
