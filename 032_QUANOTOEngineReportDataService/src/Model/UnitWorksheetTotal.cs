/*
 * Holds worksheet price figures as decimals: subtotals, a quantity, totals and surcharges for the
 * list, rep and customer price levels. All start at zero and nothing here computes them, so a
 * builder must fill each one.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitWorksheetTotal
    {
        public decimal SubtotalListPrice { get; set; }
        public decimal SubtotalRepPrice { get; set; }
        public decimal SubtotalCustPrice { get; set; }
        public decimal Quantity { get; set; }
        public decimal TotalListPrice { get; set; }
        public decimal TotalRepPrice { get; set; }
        public decimal TotalCustPrice { get; set; }
        public decimal ListSurchargePrice { get; set; }
        public decimal RepSurchargePrice { get; set; }
        public decimal CustSurchargePrice { get; set; }
        public UnitWorksheetTotal()
        { }
    }
}
