/*
 * Wraps an OrderHeader as Value. OrderUpdateMessage carries the same payload, so receivers tell
 * the two apart by message type.
 */
using QUANOTO.DataAccess.Models.Domain;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class PrintUnitsMessage : ValueChangedMessage<OrderHeader>
    {
        public PrintUnitsMessage(OrderHeader value) : base(value)
        {
        }
    }
}
