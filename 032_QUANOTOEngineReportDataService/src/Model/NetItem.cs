/*
 * Holds a description with a decimal price for one net-priced line item.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class NetItem
{
    public string Description { get; set; }
    public decimal Price { get; set; }   
}
