/*
 * Wraps a JobModel as the Value of a toolkit ValueChangedMessage, with no extra fields.
 */
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class OrderAddMessage : ValueChangedMessage<JobModel>
    {
        public OrderAddMessage(JobModel value) : base(value)
        {
        }
    }
}
