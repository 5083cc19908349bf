/*
 * Holds one numbered row of an order summary with its quantity, description, tag and per-unit net
 * price.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderSummaryDetail
{
    public int No { get; set; }
    public int Qty { get; set; }
    public string Description { get; set; }
    public string Tag { get; set; }
    public decimal NetEach { get; set; }
}
