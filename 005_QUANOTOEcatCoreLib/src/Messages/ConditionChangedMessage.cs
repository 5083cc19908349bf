/*
 * Wraps a ComponentModel as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.Ecat.CoreLib.Models.Components;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class ConditionChangedMessage : ValueChangedMessage<ComponentModel>
    {
        public ConditionChangedMessage(ComponentModel value) : base(value)
        {
        }
    }
}
