/*
 * Event data about one order's status, lock state, modification time and revisions. IsLocked is
 * nullable, so null is distinct from false.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Ecat.Orders.Data.OrderService;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class OrderEventArg : EventArgs
    {
        public Guid OrderGuid { get; set; }
        public int StatusId { get; set; }
        public bool? IsLocked { get; set; }
        public DateTime ModifiedDate { get; set; }

        public List<RevisionInfoDto> RevisionInfos { get; set; }
    }
}
