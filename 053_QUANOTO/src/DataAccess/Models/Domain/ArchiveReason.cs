/*
 * Stores an archive reason as a description string and an integer flag, keyed and change-notified
 * through DomainObject.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class ArchiveReason : DomainObject
    {
        #region Properties 

        public string Description { get; set; }

        public int IsDescriptionRequired { get; set; }

        #endregion
    }
}
