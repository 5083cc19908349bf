/*
 * Wraps a LoginViewModel as the Value of a toolkit ValueChangedMessage, nothing more.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class LoginMessage : ValueChangedMessage<LoginViewModel>
    {
        public LoginMessage(LoginViewModel value) : base(value)
        {
        }
    }
}
