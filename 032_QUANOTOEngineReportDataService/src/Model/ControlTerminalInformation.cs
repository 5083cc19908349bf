/*
 * Header strings for a terminal report: tag, job name, job number, the For value and a date held
 * as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlTerminalInformation
    {
        public string Tag { get; set; }
        public string JobName { get; set; }
        public string JobNo { get; set; }
        public string For { get; set; }
        public string Date { get; set; }
    }
}
