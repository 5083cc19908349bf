/*
 * One pricing row with two text columns and a price.
 */
namespace QUANOTO.Ecat.Reporting
{
    public class OrderSummaryPricingDetail
    {
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public decimal Price { get; set; }
    }
}
