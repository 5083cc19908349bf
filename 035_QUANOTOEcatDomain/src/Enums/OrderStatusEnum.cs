/*
 * Lists order statuses with implicit values 0 to 43 in declared order. Each member has display
 * text in a DefaultValue attribute, separate from its name and number. Adding a member anywhere
 * but the end shifts the number of every later status.
 */
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Enums;

public enum OrderStatusEnum: int
{
    /// <summary>
    /// None is 0 and so is the value of an unset OrderStatusEnum.
    /// </summary>
    [DefaultValue("None")]
    None,
    [DefaultValue("New Work")]
    NewWork,
    [DefaultValue("Final Selection")]
    FinalSelection,
    [DefaultValue("Quote")]
    Quote,
    [DefaultValue("Submittal")]
    Submittal,
    [DefaultValue("Order")]
    Order,
    [DefaultValue("Archive")]
    Archive,
    [DefaultValue("Archive - LostBids")]
    LostBid,
    /// <summary>
    /// Values 1 to 7 match OrdersGridFilterEnum member for member, with the same names. From 8 on
    /// the two enums part: OrderSubmitted is 8 here, while 8 there is Recycled.
    /// </summary>
    [DefaultValue("Order Submitted")]
    OrderSubmitted,
    [DefaultValue("Order Locked")]
    OrderLocked,
    [DefaultValue("Order Approved")]
    OrderApproved,
    [DefaultValue("Revision Required")]
    RevisionRequired,
    [DefaultValue("Revision Handled")]
    RevisionHandled,
    [DefaultValue("Change Requested")]
    ChangeRequested,
    /// <summary>
    /// The five hold statuses occupy 14 to 18 and share a Hold prefix in their text.
    /// </summary>
    [DefaultValue("Hold: Rep Approval")]
    HoldRepApproval,
    [DefaultValue("Hold: Rep")]
    HoldRep,
    [DefaultValue("Hold: Submittal Approval")]
    HoldSubmittalApproval,
    [DefaultValue("Hold: Special Paint")]
    HoldSpecialPaint,
    [DefaultValue("Hold: Credit")]
    HoldCredit,
    [DefaultValue("Mach 1 Order Submitted")]
    Mach1OrderSubmitted,
    [DefaultValue("Mach 1 Order Pending")]
    Mach1OrderPending,
    [DefaultValue("Estimate")]
    Estimate,
    [DefaultValue("Working")]
    Working,
    [DefaultValue("Confirmed")]
    Confirmed,
    [DefaultValue("Quoted")]
    Quoted,
    [DefaultValue("Won")]
    Won,
    [DefaultValue("Produced")]
    Produced,
    /// <summary>
    /// Default is 27 and is unrelated to the language default, which is None at 0.
    /// </summary>
    [DefaultValue("Default")]
    Default,
    [DefaultValue("Project Canceled")]
    ProjectCanceled,
    [DefaultValue("Ordered")]
    Ordered,
    [DefaultValue("Get Location Approval")]
    GetLocationApproval,
    [DefaultValue("Preapproved Pricing Requested")]
    PreapprovedPricingRequested,
    [DefaultValue("Preapproved Pricing Received")]
    PreapprovedPricingReceived,
    [DefaultValue("Preapproved Drawings Requested")]
    PreapprovedDrawingsRequested,
    [DefaultValue("Preapproved Drawings Received")]
    PreapprovedDrawingsReceived,
    [DefaultValue("Submitted")]
    Submitted,
    [DefaultValue("Approval Drawing Requested")]
    ApprovalDrawingRequested,
    [DefaultValue("Approval Drawing Received")]
    ApprovalDrawingReceived,
    [DefaultValue("Created")]
    Created,
    [DefaultValue("Rev Return Un Locked")]
    RevReturnUnLocked,
    [DefaultValue("Rev Details Un Locked")]
    RevDetailsUnLocked,
    [DefaultValue("Rev Details Locked")]
    RevDetailsLocked,
    [DefaultValue("Credited")]
    Credited,
    [DefaultValue("Cancelled")]
    Cancelled
}
