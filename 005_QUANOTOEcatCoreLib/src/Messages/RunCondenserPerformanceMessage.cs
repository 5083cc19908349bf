/*
 * Wraps one bool as Value; only the message type distinguishes it from similar bool messages.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class RunCondenserPerformanceMessage : ValueChangedMessage<bool>
    {
        public RunCondenserPerformanceMessage(bool value) : base(value)
        {
        }
    }
}
