/*
 * Wraps an INavigableViewModel as the Value of a toolkit ValueChangedMessage, adding nothing else.
 */
using QUANOTO.Ecat.CoreLib.Interfaces;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class UnitAddMessage : ValueChangedMessage<INavigableViewModel>
    {
        public UnitAddMessage(INavigableViewModel value) : base(value)
        {
        }
    }
}
