/*
 * Plain line item for an order accessory: quantity, part identifiers, description and price.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class OrderAcc
    {
        public short Qty;
        public string PartNo;
        public string MfgPartNo;
        public string PartDesc;
        public decimal Price;
    }
}
