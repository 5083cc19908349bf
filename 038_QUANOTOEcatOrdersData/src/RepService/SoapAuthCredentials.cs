// The rep service's SOAP authentication header, which RepServices fills before each call and hands
// to the client through SoapAuthCredentialsValue: the three values it sets.
namespace QUANOTO.Ecat.Orders.Data.RepService
{
    public class SoapAuthCredentials
    {
        public string ApplicationID { get; set; }

        public string SharedKey { get; set; }

        public string IVP { get; set; }
    }
}
