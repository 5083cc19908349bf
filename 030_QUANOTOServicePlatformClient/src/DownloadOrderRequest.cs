/*
 * Asks for one order by its OrderGuid, together with the inherited caller identity.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class DownloadOrderRequest : BasedRequest
    {
        #region Public Property

        public Guid OrderGuid { get; set; }


        #endregion
    }
}
