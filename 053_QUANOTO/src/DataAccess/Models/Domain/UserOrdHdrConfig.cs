/*
 * Holds per-order-header settings linked by OrderGUID, using plain auto-properties rather than
 * Set. The GUID constructor creates a new identity and sets both per-job flags to 1; the
 * parameterless one leaves them at 0 and every string null.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class UserOrdHdrConfig : DomainObject
    {
        public long JobID { get; set; }
        public string OrderGUID { get; set; }
        [NotMapped]
        public OrderHeader OrderHeader { get; set; }
        public string UserOrdHdrConfigGUID { get; set; }
        public int IsShipDatePerJob { get; set; }
        public int IsMultiplierPerJob { get; set; }
        public string LastUpdateId { get; set; }

        public UserOrdHdrConfig()
        { }

        public UserOrdHdrConfig(string ordHdrGuid) : this()
        {
            UserOrdHdrConfigGUID = System.Guid.NewGuid().ToString();
            OrderGUID = ordHdrGuid;
            IsShipDatePerJob = 1;
            IsMultiplierPerJob = 1;
        }
    }
}
