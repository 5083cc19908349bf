/*
 * Holds report header text: a title, a fixed address line, and app and pricing versions combined
 * into one Version string.
 */
namespace QUANOTO.Ecat.Reporting
{
    public class ReportHeaderDetail
    {
        public string Title { get; set; } = null!;
        public string Address { get; set; }
        public string? VersionApp { get; set; }
        public string? VersionPricing { get; set; }
        /// <summary>
        /// App "2.1" with pricing "5" gives "ECat v2.1 • Pricing v5"; a null version leaves its
        /// part empty.
        /// </summary>
        public string Version => "ECat v" + VersionApp + " • Pricing v" + VersionPricing;

        public ReportHeaderDetail()
        {
            this.Address = "100 Example Ave • Sample City, ST 00000 • 555-010-0000";
        }

        public ReportHeaderDetail(string versionApp, string versionPricing)
        {
            this.Address = "100 Example Ave • Sample City, ST 00000 • 555-010-0000";
            this.VersionApp = versionApp;
            this.VersionPricing = versionPricing;
        }
    }
}
