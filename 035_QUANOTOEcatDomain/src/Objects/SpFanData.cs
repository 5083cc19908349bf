/*
 * Pairs fan chart data with fan output data; both start null.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class SpFanData
    {
        public SpFanData() { }
        public FanOperatingGraphData FanChartData { get; set; }
        public FanOutputData FanOutputData { get; set; }
    }
}
