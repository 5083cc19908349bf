/*
 * Wraps one bool as Value; only the message type distinguishes it from similar bool messages.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class RunPerformanceMessage : ValueChangedMessage<bool>
    {
        public RunPerformanceMessage(bool value) : base(value)
        {
        }
    }
}
