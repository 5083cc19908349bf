/*
 * Wraps a StatusUpdate as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class StatusbarUpdateMessage : ValueChangedMessage<StatusUpdate>
    {
        public StatusbarUpdateMessage(StatusUpdate value) : base(value)
        {
        }
    }
}
