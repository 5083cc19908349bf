/*
 * Wraps a JobScenario as the Value of a toolkit ValueChangedMessage, adding nothing else.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class JobScenarioUpdateMessage : ValueChangedMessage<JobScenario>
    {
        public JobScenarioUpdateMessage(JobScenario value) : base(value)
        {
        }
    }
}
