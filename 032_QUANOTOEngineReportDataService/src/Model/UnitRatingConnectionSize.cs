/*
 * Holds one row of connection sizes: a system label with its suction line and liquid line text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingConnectionSize
    {
        public string System { get; set; } = null!;
        public string SuctionLine { get; set; } = null!;
        public string LiquidLine { get; set; } = null!;
        public UnitRatingConnectionSize()
        { }
    }
}
