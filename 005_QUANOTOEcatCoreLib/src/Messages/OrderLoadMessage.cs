/*
 * Carries a long as Value, plus an IsRefresh flag that defaults to true.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class OrderLoadMessage : ValueChangedMessage<long>
    {
        public bool IsRefresh { get; set; } = true;

        public OrderLoadMessage(long value) : base(value)
        {
        }
    }
}
