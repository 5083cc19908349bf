/*
 * Records one change to an entity within an order: who made it, which entity changed, and the
 * change type, stored as the number of an OrderChangeType value.
 */
using QUANOTO.DataAccess.Models.Domain.Enums;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class OrderChangeHistory : DomainObject
    {
        #region Properties 

        public string UserId { get; set; }
        public long OrderId { get; set; }
        public long EntityId { get; set; }
        public string EntityName { get; set; }
        public long ChangeTypeId { get; set; }
        /// <summary>
        /// The initializer runs in both constructors before their bodies, so ChangeDate holds the
        /// local DateTime.Now at construction, not a Unix-seconds long as in the other entities.
        /// </summary>
        public DateTime ChangeDate { get; set; } = DateTime.Now;

        #endregion

        #region Constructors

        public OrderChangeHistory()
        {
        }

        public OrderChangeHistory(long orderId, long entityId, string entityName, OrderChangeType changeType, string userId = null)
        {
            UserId = userId;
            OrderId = orderId;
            EntityId = entityId;
            EntityName = entityName;
            // The enum is cast to int and widened to long, so the stored number is the enum's
            // underlying value; userId stays null when the caller omits it.
            ChangeTypeId = (int)changeType;
        }


        #endregion
    }
}
