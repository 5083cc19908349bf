/*
 * Holds one special-price entry as strings, linked to an order line through OrderDetailGuid.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderSPAInfo
{
    public string SPANumber { get; set; }
    public string SPADescription { get; set; }
    public string SPAPrice { get; set; }
    public string OrderDetailGuid { get; set; }
}
