/*
 * Holds one water side performance label and value pair, both as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingWaterSidePerformance
    {
        public string Categories { get; set; } = null!;
        public string Values { get; set; } = null!;
        public UnitRatingWaterSidePerformance()
        { }
    }
}
