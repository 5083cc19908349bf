/*
 * Submits a list of file definitions with a command id, timestamp and URI; the list starts null.
 */
using QUANOTO.DBUpdateContracts.Models;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class SubmitFileDefinitions {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        public List<FileDefinition> FilesDefinitions { get; set; }
        #endregion
    }
}
