/*
 * Internal message that wraps a Result as the Value of a toolkit ValueChangedMessage.
 */
using QUANOTO.Domain.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    internal class OCValidationMessage : ValueChangedMessage<Result>
    {
        public OCValidationMessage(Result value) : base(value)
        {
        }
    }
}
