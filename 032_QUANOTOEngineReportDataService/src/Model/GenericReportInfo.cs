/*
 * A two-column row: a category and value on the left and another pair on the right.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class GenericReportInfo
    {
        public string LeftCategory { get; set; }
        public string LeftValue { get; set; }
        public string RightCategory { get; set; }
        public string RightValue { get; set; }

    }
}
