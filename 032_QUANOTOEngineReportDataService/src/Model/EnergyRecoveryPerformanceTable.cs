/*
 * One table row with a category, a title and separate summer and winter values as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class EnergyRecoveryPerformanceTable 
    {
        public string Category { get; set; }
        public string Title { get; set; }
        public string Summer { get; set; }
        public string Winter { get; set; }
    }
}
