/*
 * Lists order statuses, each with a fixed number from 0 to 20 and a display label held in a
 * DefaultValue attribute. The label is attribute metadata, so reading it needs reflection over the
 * member; the enum value itself carries only the number.
 */
using System.ComponentModel;

namespace QUANOTO.DataAccess.Repository.Models.Domain.Enums
{
    /// <summary>
    /// Explicit numbers keep each status's value fixed if members are reordered or inserted. None =
    /// 0 is also what an uninitialized field of this type holds.
    /// </summary>
    public enum OrderStatusTypes
    {
        [DefaultValue("None")]
        None = 0,
        [DefaultValue("New Work")]
        NewWork = 1,
        [DefaultValue("Final Selection")]
        FinalSelection = 2,
        [DefaultValue("Quote")]
        Quote = 3,
        [DefaultValue("Submittal")]
        Submittal = 4,
        [DefaultValue("Order")]
        Order = 5,
        [DefaultValue("Archive")]
        Archive = 6,
        /// <summary>
        /// A label can differ from its member name: LostBid shows as "Archive - LostBids", so look
        /// statuses up by member or number, not by label text.
        /// </summary>
        [DefaultValue("Archive - LostBids")]
        LostBid = 7,
        [DefaultValue("Order Submitted")]
        OrderSubmitted = 8,
        [DefaultValue("Order Locked")]
        OrderLocked = 9,
        [DefaultValue("Order Approved")]
        OrderApproved = 10,
        [DefaultValue("Revision Required")]
        RevisionRequired = 11,
        [DefaultValue("Revision Handled")]
        RevisionHandled = 12,
        [DefaultValue("Change Requested")]
        ChangeRequested = 13,
        [DefaultValue("Hold: Rep Approval")]
        HoldRepApproval = 14,
        [DefaultValue("Hold: Rep")]
        HoldRep = 15,
        [DefaultValue("Hold: Submittal Approval")]
        HoldSubmittalApproval = 16,
        [DefaultValue("Hold: Special Paint")]
        HoldSpecialPaint = 17,
        [DefaultValue("Hold: Credit")]
        HoldCredit = 18,
        [DefaultValue("Mach 1 Order Submitted")]
        Mach1OrderSubmitted = 19,
        [DefaultValue("Mach 1 Order Pending")]
        Mach1OrderPending = 20
    }
}
