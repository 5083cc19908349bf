/*
 * A label and value pair for fan and pump report rows, both as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FanPumpDetail
    {
        public string Categories { get; set; }
        public string Value { get; set; }
    }
}
