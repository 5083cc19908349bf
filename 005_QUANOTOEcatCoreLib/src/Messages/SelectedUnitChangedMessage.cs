/*
 * Wraps a UnitModel as the Value of a toolkit ValueChangedMessage, adding no other fields.
 */
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class SelectedUnitChangedMessage : ValueChangedMessage<UnitModel>
    {
        public SelectedUnitChangedMessage(UnitModel value) : base(value)
        {
        }
    }
}
