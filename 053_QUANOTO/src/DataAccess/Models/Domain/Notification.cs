/*
 * Entity for one message tied to an order by a GUID string, with its creator, creation and read
 * times as nullable longs, and int flags for its read and comment state.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class Notification : DomainObject
    {
        #region Constructors

        public Notification()
        {
            
        }

        #endregion

        #region Properties 

        public long? CloudCommentID { get; set; }
        public string OrderGUID { get; set; }
        public string Message { get; set; }
        public string? CreatedBy { get; set; }
        public long? CreatedDate { get; set; }
        public int? IsRead { get; set; }
        public int? IsComment { get; set; }
        public long? DateRead { get; set; }
        
        #endregion
    }
}
