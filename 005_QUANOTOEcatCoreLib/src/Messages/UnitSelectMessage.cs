/*
 * Wraps a SelectUnitViewModel as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class UnitSelectMessage : ValueChangedMessage<SelectUnitViewModel>
    {
        public UnitSelectMessage(SelectUnitViewModel value) : base(value)
        {
        }
    }
}
