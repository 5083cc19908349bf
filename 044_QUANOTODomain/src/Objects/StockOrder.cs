/*
 * Field-only data for a stock order and its items. OrderQty sums the items' OrderQty on every
 * read, gives 0 for an empty Items and throws if Items is null.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Domain.Objects
{
    public class StockOrder
    {
        public string StockOrderID;

        public string ModelID;

        public string FullFeatureString;

        public IEnumerable<StockOrderItem> Items;

        public int OrderQty => Items.Sum(i => i.OrderQty);
    }

    public class StockOrderItem
    {
        public string AvailableDate;

        public int OrderQty;

        public decimal ListPrice;

        public decimal Multiplier;
    }
}
