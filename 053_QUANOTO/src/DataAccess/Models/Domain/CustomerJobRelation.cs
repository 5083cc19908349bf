/*
 * Entity holding one relationship string under DomainObject's Id.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class CustomerJobRelation : DomainObject
    {
        #region Properties 

        public string Relationship { get; set; }

        #endregion
    }
}
