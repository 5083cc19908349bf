using System;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// A unit line's multiplier and ship date to write back to OrderDetail (UnitServices.UpdateUnitBy),
    /// keyed by the line's ItemNo.
    /// </summary>
    public class MultiplierItem
    {
        public long UnitId { get; set; }
        public decimal Multiplier { get; set; }
        public DateTime ShipDate { get; set; }
    }
}
