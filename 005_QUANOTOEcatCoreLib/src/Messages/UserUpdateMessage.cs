/*
 * Value-changed message that delivers the updated IQuanotoUser to its recipients.
 */
using QUANOTO.Ecat.CoreLib.Interfaces;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages {
    public class UserUpdateMessage(IQuanotoUser value) : ValueChangedMessage<IQuanotoUser>(value) {
    }
}
