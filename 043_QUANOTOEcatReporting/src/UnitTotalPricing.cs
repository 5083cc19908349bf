/*
 * Price summary for a unit at list, rep and customer levels, covering subtotal, surcharge, total
 * and warranty, plus a quantity. Every value starts at zero, and none is computed from another
 * here.
 */
namespace QUANOTO.Ecat.Reporting;

public class UnitTotalPricing()
{
    public int Quantity { get; set; } = 0;
    public decimal SubtotalList { get; set; } = 0.0m;
    public decimal SubtotalRep { get; set; } = 0.0m;
    public decimal SubtotalCustomer { get; set; } = 0.0m;
    public decimal SurchargeList { get; set; } = 0.0m;
    public decimal SurchargeRep { get; set; } = 0.0m;
    public decimal SurchargeCustomer { get; set; } = 0.0m;
    public decimal TotalList { get; set; } = 0.0m;
    public decimal TotalRep { get; set; } = 0.0m;
    public decimal TotalCustomer { get; set; } = 0.0m;
    public decimal WarrantyList { get; set; } = 0.0m;
    public decimal WarrantyRep { get; set; } = 0.0m;
    public decimal WarrantyCustomer { get; set; } = 0.0m;
}
