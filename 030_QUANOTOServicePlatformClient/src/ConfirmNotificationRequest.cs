/*
 * A request naming the notifications to confirm. The id list has no initializer, so it stays null
 * until it is assigned.
 */
using System.Collections.Generic;

namespace QUANOTO.Service.PlatformClient
{
    public class ConfirmNotificationRequest : BasedRequest
    {
        #region Public Properties

        public List<int> NotificationIds { get; set; }

        #endregion Public Properties
    }
}
