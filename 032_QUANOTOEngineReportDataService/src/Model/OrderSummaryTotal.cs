/*
 * Holds the money totals of an order summary: equipment, net items, freight, three commissions and
 * the grand total. It also keeps display strings for the three commissions. Nothing here adds them
 * up.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderSummaryTotal
{
    public decimal EqtTotal { get; set; }
    public decimal NetItem { get; set; }
    public decimal Freight { get; set; }
    public decimal Commission1 { get; set; }
    public decimal Commission2 { get; set; }
    public decimal Commission3 { get; set; }
    public decimal Total  { get; set; }

    public string CommissionString1 { get; set; }
    public string CommissionString2 { get; set; }
    public string CommissionString3 { get; set; }
}
