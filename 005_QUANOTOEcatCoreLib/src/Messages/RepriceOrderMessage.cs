/*
 * Carries a long as the Value of a toolkit ValueChangedMessage.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class RepriceOrderMessage : ValueChangedMessage<long>
    {
        public RepriceOrderMessage(long value) : base(value)
        {
        }
    }
}
