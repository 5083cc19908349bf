/*
 * Carries one decimal property change through the toolkit PropertyChangedMessage: sender, property
 * name, old value and new value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class PricePropertyChangedMessage : PropertyChangedMessage<decimal>
    {
        public PricePropertyChangedMessage(object sender, string propertyName, decimal oldValue, decimal newValue) : base(sender, propertyName, oldValue, newValue)
        {
        }
    }
}
