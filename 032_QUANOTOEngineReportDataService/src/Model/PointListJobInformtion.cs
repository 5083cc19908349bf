/*
 * Holds job identity text for a point list report: tag, job name, number, recipient and date.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class PointListJobInformtion
{
    public string Tag { get; set; }
    public string JobName { get; set; }
    public string JobNumber { get; set; }
    public string For { get; set; }
    public string Date { get; set; }
}
