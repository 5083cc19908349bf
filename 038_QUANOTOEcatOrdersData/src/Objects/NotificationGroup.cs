/*
 * Groups notifications for one order under a type id.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class NotificationGroup
    {
        private List<NotificationDTO> _notification;

        public int EnumTypeId { get; set; }

        public System.Guid OrderGuid { get; set; }

        public List<NotificationDTO> Notifications
        {
            // Reads never return null, because a missing list, or one set to null, is replaced by
            // a new empty list on the next get.
            get => _notification ?? (_notification = new List<NotificationDTO>());
            set => _notification = value;
        }
    }
}
