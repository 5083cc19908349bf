/*
 * Wraps an AppSettings instance as the Value of a toolkit ValueChangedMessage, adding no other
 * fields.
 */
using QUANOTO.Ecat.CoreLib.Configuration;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class AppSettingsUpdMessage : ValueChangedMessage<AppSettings>
    {
        public AppSettingsUpdMessage(AppSettings value) : base(value)
        {
        }
    }
}
