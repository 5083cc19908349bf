using System.Text.Json.Serialization;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud
{
    /// <summary>
    /// These models are used by the Azure service bus to share, update, and conflict jobs across the EcatCloud system.
    /// </summary>
  

    /// <summary>
    /// This is the class which is passed to the Azure service bus to send and receive updates
    /// to Sharings, and conflicts between sharings.
    /// </summary>
    public class JobShareUpdate
    {
        public Guid JobGuid { get; set; }
        public bool IsConflict { get; set; }
        public int CurrentVersionNumber { get; set; }
        /// <summary>
        /// Meaningful alongside IsConflict; the shown code sets no value when there is no conflict.
        /// </summary>
        public int ConflictAgainstVersion { get; set; }
        public DateTime ProcessedDate { get; set; }
        public Guid ModifiedBy { get; set; }
    }
}
