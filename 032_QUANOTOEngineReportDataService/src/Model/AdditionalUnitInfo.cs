/*
 * Holds one additional unit line for an order report. Its net and extended prices are worked out
 * from Qty, ListPrice and Multiplier on each read rather than stored.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class AdditionalUnitInfo
    {
        public int Qty { get; set; }
        public string PartNo { get; set; }
        public string Tag { get; set; }
        public string Description { get; set; }
        public string SPANumber { get; set; }
        public decimal ListPrice { get; set; }
        public decimal? Multiplier { get; set; }
        /// <summary>
        /// The extended price is NetPrice times Qty, e.g. 40 × 3 = 120; a Qty of 0 gives 0 through
        /// NetPrice's zero branch.
        /// </summary>
        public decimal? ExtPrice => NetPrice * Qty;
        public decimal NetPrice
        {
            get
            {
                // With a nonzero Qty, a null Multiplier gives 0. For example, list
                // price 100 with multiplier 0.4 gives 40.
                if (Qty != 0)
                {
                    return (ListPrice * Multiplier).GetValueOrDefault();
                }
                else
                {
                    // A zero quantity returns 0 even when the list price and multiplier are set.
                    return 0.0m;
                }
            }
        }
        public string AdditionalUnitInf { get; set; }
        public IEnumerable<OrderSPAInfo> SpecialPriceInfo { get; set; }

        public List<OrderSPAInfo> SpecialPriceInfoList { get; set; }
        public List<OrderSPAInfo> SpeicalPriceInfo2 { get; set; }

        public string CallFromOrderForm { get; set; }
        public string OrderDetailGuid { get; set; }
        public int RowNo { get; set; }
        public string ReqShipDate { get; set; }
        public string MultiplierForOrderForm { get; set; } 
    }
}
