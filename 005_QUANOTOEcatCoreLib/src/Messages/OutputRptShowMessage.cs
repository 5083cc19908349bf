/*
 * Wraps an OutputReport as the Value of a toolkit ValueChangedMessage, adding nothing else.
 */
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class OutputRptShowMessage : ValueChangedMessage<OutputReport>
    {
        public OutputRptShowMessage(OutputReport value) : base(value)
        {
        }
    }
}
