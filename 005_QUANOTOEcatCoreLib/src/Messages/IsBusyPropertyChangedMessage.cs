/*
 * Carries one bool property change through the toolkit PropertyChangedMessage: sender, property
 * name, old and new values.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class IsBusyPropertyChangedMessage : PropertyChangedMessage<bool>
    {
        public IsBusyPropertyChangedMessage(object sender, string propertyName, bool oldValue, bool newValue) : base(sender, propertyName, oldValue, newValue)
        {
        }
    }
}
