/*
 * Wraps a JobShare in a message contract with a command identifier, a timestamp and an optional
 * URI.
 */
using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts
{
    public class SubmitJobShare
    {
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// The only member declared nullable, so it may be left unset.
        /// </summary>
        public string? URI { get; set; }
        public JobShare JobShare { get; set; }
    }
}
