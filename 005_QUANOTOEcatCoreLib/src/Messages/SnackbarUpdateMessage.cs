/*
 * Wraps a SnackbarUpdate as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.Types;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class SnackbarUpdateMessage : ValueChangedMessage<SnackbarUpdate>
    {
        public SnackbarUpdateMessage(SnackbarUpdate value) : base(value)
        {
        }
    }
}
