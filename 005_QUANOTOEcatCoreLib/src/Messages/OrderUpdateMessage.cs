/*
 * Wraps an OrderHeader as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.DataAccess.Models.Domain;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class OrderUpdateMessage : ValueChangedMessage<OrderHeader>
    {
        public OrderUpdateMessage(OrderHeader value) : base(value)
        {
        }
    }
}
