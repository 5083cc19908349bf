/*
 * Entity holding one job type string under DomainObject's long Id.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class JobType : DomainObject
    {
        #region Properties 

        public string TypeOfJob { get; set; }

        #endregion
    }
}
