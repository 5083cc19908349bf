/*
 * The common reply shape. It inherits the request identity fields and adds validity, authorization
 * and user profile data, and it renames two properties on the JSON wire.
 */
using Newtonsoft.Json;

namespace QUANOTO.Service.PlatformClient
{
    public class BasedResult : BasedRequest
    {
        #region Public Properties

        public bool IsValid { get; set; }

        public bool IsUserAuthorized { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        public string Roles { get; set; }

        [JsonProperty("ECATVersion")]
        public string EcatVersion { get; set; }

        public string FullName { get; set; }

        [JsonProperty("RepNumber")]
        public string RepNo { get; set; }

        public string FailureReason { get; set; }


        #endregion

    }
}
