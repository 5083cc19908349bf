/*
 * Base payload for the request and result types here, which derive from it: the caller's user
 * GUID, authentication token and device. An unset GUID reads as Guid.Empty rather than null.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class BasedRequest
    {
        #region Public Properties

        public Guid UserGuid { get; set; }
        public Guid AuthenticationToken { get; set; }
        public string Device { get; set; }

        #endregion Public Properties
    }
}
