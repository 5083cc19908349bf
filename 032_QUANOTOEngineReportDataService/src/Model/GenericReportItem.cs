/*
 * A single name and value pair of display strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class GenericReportItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
