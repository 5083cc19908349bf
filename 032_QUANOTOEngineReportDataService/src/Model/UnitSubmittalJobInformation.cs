/*
 * Holds the job header for a unit submittal: tag, job name, JobNo, the For line and a date, which
 * is kept as text rather than as a DateTime.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitSubmittalJobInformation
    {
        public string Tag { get; set; } = null!;
        public string JobName { get; set; } = null!;
        public string JobNo { get; set; } = null!;
        public string For { get; set; } = null!;
        public string Date { get; set; } = null!;
        public UnitSubmittalJobInformation()
        { }
    }
}
