/*
 * Holds a line item's price and multiplier under its id and tag.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class LineItemPricing {
        public long Id { get; set; }
        public string Tag { get; set; }
        public decimal Price { get; set; }
        public decimal Multiplier { get; set; }
    }
}
