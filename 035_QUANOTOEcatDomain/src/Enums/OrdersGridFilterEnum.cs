/*
 * Lists order-grid filters from Active at 0; only three members carry DefaultValue text, and the
 * rest have none.
 */
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Enums;

public enum OrdersGridFilterEnum: int
{
    Active,
    [DefaultValue("New Work")]
    NewWork,
    [DefaultValue("Final Selection")]
    FinalSelection,
    Quote,
    Submittal,
    Order,
    Archive,
    [DefaultValue("Archive - LostBids")]
    LostBid,
    Recycled,
    NoTemperature
}
