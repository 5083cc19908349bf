/*
 * Entity holding one integer, NextNbr, under DomainObject's long Id.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class JobNbrSeq : DomainObject
    {
        #region Properties

        public int NextNbr { get; set; }

        #endregion
    }
}
