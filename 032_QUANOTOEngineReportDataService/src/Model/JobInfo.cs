/*
 * Report header strings: job name and number, ReportFor, report date, contact, site altitude and
 * unit tag, all held as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class JobInfo
    {
        public string JobName { get; set; }
        public string JobNumber { get; set; }
        public string ReportFor { get; set; }
        public string ReportDate { get; set; }
        public string QUANOTOContact { get; set; }
        public string SiteAltitude { get; set; }
        public string UnitTag { get; set; }

    }
}
