/*
 * Wraps a RalritoProcessInfo as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.Ecat.CoreLib.Messages.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class RalritoProcessMessage : ValueChangedMessage<RalritoProcessInfo>
    {
        public RalritoProcessMessage(RalritoProcessInfo value) : base(value)
        {
        }
    }
}
