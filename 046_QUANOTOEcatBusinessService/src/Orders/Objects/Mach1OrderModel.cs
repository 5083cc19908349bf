using System;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Orders.Objects
{
    /// <summary>
    /// An order sent for Mach1 validation: the order's GUID, the eligibility flags and notes the
    /// order service returns, and its lines.
    /// </summary>
    public class Mach1OrderModel
    {
        public Guid OrderGuid { get; set; }
        public bool IsCreditEligible { get; set; }
        public bool IsRepEligible { get; set; }
        public bool IsMaxCountEligible { get; set; }
        public bool IsPartEligible { get; set; }
        public bool IsScheduleEligible { get; set; }
        public bool IsOrderEligible { get; set; }
        public string Notes { get; set; }
        public List<Mach1OrderDetail> Details { get; set; } = new List<Mach1OrderDetail>();
    }

    /// <summary>
    /// One order line with the validation result, dates, stock and prices the service returns.
    /// </summary>
    public class Mach1OrderDetail
    {
        public Guid OrdDetailGuid { get; set; }
        public decimal ListPrice { get; set; }
        public decimal Multiplier { get; set; }
        public decimal Mach1Markup { get; set; }
        public decimal NetPrice { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ExpectedShipDate { get; set; }
        public int QtyOnHand { get; set; }
        public string Status { get; set; }
        public string Note { get; set; }
    }
}
