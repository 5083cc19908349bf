/*
 * Describes one priced order line as shown on order reports. It carries identifiers, fan
 * selections, quantity, prices, multiplier, special-price lists and unit data, and it works out a
 * per-unit net price from the list price.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class OrderDetailORGRBB
{
    public string OrdId { get; set; }
    public string OrdDetailId { get; set; }
    public string OrderDetailGuid { get; set; }
    public string PartNo { get; set; }
    public string Description { get; set; }
    public string SupplyFan { get; set; }
    public string ReturnFan { get; set; }
    public string ExhaustFan { get; set; }
    public int Qty { get; set; }
    public decimal ExtPrice { get; set; }
    public decimal ListPrice { get; set; }
    /// <summary>
    /// NetPrice is computed on each read from ListPrice times Multiplier and is not multiplied by
    /// Qty. For example, ListPrice 200 with Multiplier 0.5 gives 100 whenever Qty is nonzero, and
    /// Qty 0 gives 0. When Qty is nonzero, Multiplier must be set, because .Value on a null product
    /// throws InvalidOperationException.
    /// </summary>
    public decimal NetPrice
    {
        get
        {
            if (Qty != 0)
            {
                return (ListPrice * Multiplier).Value;
            }

            return decimal.Zero;
        }
    }
    public decimal ListTotal { get; set; }

    public string Tag { get; set; }
    public decimal? Multiplier { get; set; }
    
    public string MultiplierForOrderForm { get; set; }
    public bool IsRecycled { get; set; }
    public DateTime? ReqShipDate { get; set; }
    public IEnumerable<OrderSPAInfo> SpecialPriceInfo { get; set; }
    public List<OrderSPAInfo> SpecialPriceInfoList { get; set; }
    public List<OrderSPAInfo> SpeicalPriceInfo2 { get; set; }

    public int RowNo { get; set; }
    public string UnitCFM { get; set; }
    public string UnitESP { get; set; }
    public string UnitSAFanBand { get; set; }
    public string UnitHz { get; set; }
    public string AdditionalUnitInf { get; set; }
    public string CallFromOrderForm { get; set; }
}
