using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Interfaces;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// An order of the orders database: its site altitude and its line items, with the unit
    /// factory its units are built with.
    /// </summary>
    public class Order
    {
        public int SiteAltitude { get; private set; }
        public List<IOrderItem> OrderItems { get; } = new List<IOrderItem>();
        public IUnitFactory UnitFactory { get; private set; }

        protected Order() { }

        public static Order CreateOrder(int siteAltitude, IUnitFactory unitFactory)
        {
            return new Order { SiteAltitude = siteAltitude, UnitFactory = unitFactory };
        }
    }
}
