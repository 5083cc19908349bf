/*
 * Wraps a single bool as the Value of a toolkit ValueChangedMessage.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class AirflowChangeMessage : ValueChangedMessage<bool>
    {
        public AirflowChangeMessage(bool value) : base(value)
        {
        }
    }
}
