/*
 * Submits patch files with a command id, timestamp and URI; the list stays null unless it is set.
 */
using QUANOTO.DBUpdateContracts.Models;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class SubmitPatchFiles {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        public List<PatchFile> PatchFiles { get; set; }
        #endregion
    }
}
