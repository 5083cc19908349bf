/*
 * Groups one order detail with two adder lists that start empty.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Models.Ecat32Db;
using System.Collections.Generic;

namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class OrderDetailAdderPair {
        public OrderDetailAdderPair() {
        }

        /// <summary>
        /// Both lists already exist when this body runs, so AddRange copies the given items in. The
        /// caller's lists stay separate from these, and a null argument leaves that list empty.
        /// </summary>
        public OrderDetailAdderPair(OrderDetail orderDetail, List<UnitLineItemAdder> unitLineItemsAdders = null, List<OrderDetailAdder> orderDetailAdders = null) {
            OrderDetail = orderDetail;
            if (unitLineItemsAdders != null) {
                UnitLineItemsAdders.AddRange(unitLineItemsAdders);
            }
            if (orderDetailAdders != null) {
                OrderDetailAdders.AddRange(orderDetailAdders);
            }
        }

        public OrderDetail OrderDetail { get; set; }
        public List<UnitLineItemAdder> UnitLineItemsAdders { get; set; } = new();
        public List<OrderDetailAdder> OrderDetailAdders { get; set; } = new();
    }
}
