/*
 * Internal to this assembly; carries one bool property change (sender, name, old and new values)
 * through the toolkit PropertyChangedMessage.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    internal class IsExpandedPropertyChangedMessage : PropertyChangedMessage<bool>
    {
        public IsExpandedPropertyChangedMessage(object sender, string propertyName, bool oldValue, bool newValue) : base(sender, propertyName, oldValue, newValue)
        {
        }
    }
}
