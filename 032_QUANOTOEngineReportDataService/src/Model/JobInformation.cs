/*
 * A short job header with name, number, site altitude and refrigerant, all as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class JobInformation
    {
        public string JobName { get; set; }
        public string JobNO { get; set; }
        public string SiteAlt { get; set; }
        public string Refrigerant { get; set; }

    }
}
