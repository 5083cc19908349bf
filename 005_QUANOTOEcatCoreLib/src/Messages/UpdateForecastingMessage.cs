using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages {
    /// <summary>
    /// Broadcast message to update UI and fill in cached values if any
    /// </summary>
    public class UpdateForecastingMessage(bool value) : ValueChangedMessage<bool>(value) {
    }
}
