/*
 * Wraps a CombinedTemperatureModel as the Value of a toolkit ValueChangedMessage, adding no other
 * fields.
 */
using QUANOTO.Ecat.Domain.Objects;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class CombinedTempModelChangeMessage : ValueChangedMessage<CombinedTemperatureModel>
    {
        public CombinedTempModelChangeMessage(CombinedTemperatureModel value) : base(value)
        {
        }
    }
}
