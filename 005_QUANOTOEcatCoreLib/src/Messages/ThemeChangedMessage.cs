/*
 * Wraps a ThemeType as the Value of a toolkit ValueChangedMessage, nothing more.
 */
using QUANOTO.Ecat.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class ThemeChangedMessage : ValueChangedMessage<ThemeType>
    {
        public ThemeChangedMessage(ThemeType value) : base(value)
        {
        }
    }
}
