/*
 * Same left and right category-and-value layout as GenericReportInfo, kept as a separate type for
 * the heat pump report.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class HeatPumpRatingInfo 
    {
        public string LeftCategory { get; set; }
        public string LeftValue { get; set; }
        public string RightCategory { get; set; }
        public string RightValue { get; set; }

    }
}
