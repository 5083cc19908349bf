/*
 * Holds the header text of an order summary: job name and number, site altitude, recipient,
 * contact and date, all as strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderSummaryInformation
{
    public string JobName { get; set; }
    public string JobNo { get; set; }
    public string SiteAlt { get; set; }
    public string SummaryFor { get; set; }
    public string Contact { get; set; }
    public string SummaryDate { get; set; }
}
