/*
 * Holds the unit tag, job name and job number for a refrigeration accessories report.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class RefrigerationAccessoriesJobInformation
{
    public  string UnitTag { get; set; }
    public  string JobName { get; set; }
    public  string JobNumber { get; set; }
}
