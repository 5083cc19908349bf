/*
 * Holds an order's status: the status id and lock flag, bid, order, delivery and snooze dates,
 * submission details and revision, linked to the order by OrderGUID. Here LastModifiedBy is Guid?,
 * while the other order DTOs use a non-nullable Guid.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class OrderStatusDto
    {
        public int OrderStatusID { get; set; }

        public Guid OrderStatusGUID { get; set; }

        public int JobID { get; set; }

        public int StatusID { get; set; }

        public bool IsLocked { get; set; }

        public DateTime? BidDate { get; set; }

        public DateTime? OrderDate { get; set; }

        public DateTime? DeliveryDate { get; set; }

        public DateTime? SnoozeDate { get; set; }

        public int? SnoozeCount { get; set; }

        public DateTime LastModifiedDate { get; set; }

        public Guid? LastModifiedBy { get; set; }

        public Guid OrderGUID { get; set; }

        /// <summary>
        /// Optional link to another order GUID; null when there is none.
        /// </summary>
        public Guid? OriginalOrderGUID { get; set; }

        public Guid? OrderSubmittedBy { get; set; }

        public DateTime? OrderSubmittedDate { get; set; }

        public int? Revision { get; set; }

        public bool IsDeleted { get; set; }
    }
}
