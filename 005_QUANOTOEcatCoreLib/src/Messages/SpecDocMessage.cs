/*
 * Carries an untyped object as Value, so receivers must cast it themselves.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class SpecDocMessage : ValueChangedMessage<object>
    {
        public SpecDocMessage(object value) : base(value)
        {
        }
    }
}
