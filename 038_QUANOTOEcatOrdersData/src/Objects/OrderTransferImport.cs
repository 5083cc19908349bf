/*
 * Pairs an OrderTransfer with an optional last-upload time, which is null when none is set.
 */
using System;
using QUANOTO.Ecat.Orders.Data.OrderService;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class OrderTransferImport
    {
        public DateTime? LastUploadedDate { get; set; }
        public OrderTransfer OrderTransfer { get; set; }
    }
}
