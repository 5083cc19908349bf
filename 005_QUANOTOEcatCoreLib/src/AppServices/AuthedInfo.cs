/*
 * Carries the identity fields read from a sign-in token together with the token text itself.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using QUANOTO.Ecat.CoreLib.Interfaces;

namespace QUANOTO.Ecat.CoreLib.AppServices
{
    public class AuthedInfo : IAuthedInfo
    {
        public string UserID { get; set; }
        public string Email { get; set; }
        public string AuthenticationToken { get; set; }
        public string Roles { get; set; }
        public string RepNo { get; set; }
        public string Device { get; set; }

        public string ClientId
        {
            get
            {
                // Null parts interpolate as empty text, so UserID "u1" with no Device gives "u1:".
                return $"{UserID}:{Device}";
            }
        }

        public string DisplayName { get; internal set; }
    }
}
