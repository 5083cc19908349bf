/*
 * Carries one bool property change through the toolkit PropertyChangedMessage: sender, property
 * name, old value and new value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class CanEditChangedMessage : PropertyChangedMessage<bool>
    {
        public CanEditChangedMessage(object sender, string propertyName, bool oldValue, bool newValue) : base(sender, propertyName, oldValue, newValue)
        {
        }
    }
}
