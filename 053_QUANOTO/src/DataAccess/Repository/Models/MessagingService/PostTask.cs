/*
 * Pairs a task kind from PostTaskEnum with a timestamp and an untyped payload object.
 */
namespace QUANOTO.DataAccess.Repository.Models.MessagingService {
    public class PostTask {
        #region Properties
        public PostTaskEnum PostTaskEnum { get; set; }
        public DateTime TimeStamp { get; set; }
        public object PayLoad { get; set; }
        #endregion
    }
}
