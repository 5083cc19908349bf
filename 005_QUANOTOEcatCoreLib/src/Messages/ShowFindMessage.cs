/*
 * Carries one bool property change through PropertyChangedMessage, holding the sender, property
 * name, old value and new value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class ShowFindMessage : PropertyChangedMessage<bool>
    {
        public ShowFindMessage(object sender, string propertyName, bool oldValue, bool newValue) : base(sender, propertyName, oldValue, newValue)
        {
        }
    }
}
