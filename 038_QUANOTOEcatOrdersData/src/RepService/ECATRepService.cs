// The rep service's SOAP client (ECATRepService.asmx), on System.ServiceModel in place of the
// .NET Framework ASMX proxy: SOAP 1.1 document/literal calls with the SoapAuthCredentials header,
// to the address in the ECATRepService setting. Only the operations RepServices calls, and the
// types they carry.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace QUANOTO.Ecat.Orders.Data.RepService
{
    /// <summary>
    /// XmlSerializer writes and reads this type in the tempuri namespace, using the property names
    /// as element names, so renaming a property changes the wire format.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class SPA
    {
        public string SPANumber { get; set; }
        public string ActivationCode { get; set; }
        public string Site { get; set; }
        public string Description { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class Spa
    {
        public string Number { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class ValidationIssue
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ValidationIssueType IssueType { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class ValidationResult
    {
        public ValidationIssue[] Issues { get; set; }
    }

    /// <summary>
    /// This type has no members, so any element content the service sends for it is dropped when it
    /// is read.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class StockSummary
    {
    }

    /// <summary>
    /// The contract name and namespace have to match the service's SOAP contract.
    /// XmlSerializerFormat makes WCF serialize with XmlSerializer, which honours the XmlType
    /// attributes on the types above.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ECATRepServiceSoap")]
    [XmlSerializerFormat]
    public interface ECATRepServiceSoap
    {
        /// <summary>
        /// The Action value is sent as the SOAPAction header that the service dispatches on.
        /// ReplyAction "*" accepts a reply with any action.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetWebSPAs", ReplyAction = "*")]
        SPA[] GetWebSPAs(string keywords, string site);

        [OperationContract(Action = "http://tempuri.org/GetSPA", ReplyAction = "*")]
        SPA GetSPA(string spaNumber, string activationCode, string site);

        [OperationContract(Action = "http://tempuri.org/ValidateJob", ReplyAction = "*")]
        ValidationResult ValidateJob(Job job);
    }

    public class ECATRepService : ClientBase<ECATRepServiceSoap>
    {
        /// <summary>
        /// The binding and address are fixed at construction. BasicHttpBinding sends SOAP 1.1
        /// messages, and the address is read from the application settings.
        /// </summary>
        public ECATRepService()
            : base(new BasicHttpBinding(), new EndpointAddress(Properties.Settings.Default.QUANOTO_Ecat_Orders_Data_RepService_ECATRepService))
        {
        }

        /// <summary>
        /// When this is null, calls are sent without the credentials header.
        /// </summary>
        public SoapAuthCredentials SoapAuthCredentialsValue { get; set; }

        public SPA[] GetWebSPAs(string keywords, string site) => Call(() => Channel.GetWebSPAs(keywords, site));

        public SPA GetSPA(string spaNumber, string activationCode, string site) => Call(() => Channel.GetSPA(spaNumber, activationCode, site));

        public ValidationResult ValidateJob(Job job) => Call(() => Channel.ValidateJob(job));

        /// <summary>
        /// Every operation goes through this method, so the header is attached to each call
        /// separately rather than once per client.
        /// </summary>
        private T Call<T>(System.Func<T> call)
        {
            // The scope points OperationContext.Current at this client's channel, so a header
            // added inside it goes only on the next outgoing message. The call therefore has to
            // run inside the using block.
            using (new OperationContextScope(InnerChannel))
            {
                if (SoapAuthCredentialsValue != null)
                    OperationContext.Current.OutgoingMessageHeaders.Add(new SoapAuthHeader(SoapAuthCredentialsValue));
                return call();
            }
        }

        private sealed class SoapAuthHeader : MessageHeader
        {
            private readonly SoapAuthCredentials _credentials;

            public SoapAuthHeader(SoapAuthCredentials credentials) { _credentials = credentials; }

            public override string Name => "SoapAuthCredentials";

            public override string Namespace => "http://tempuri.org/";

            protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                // The three child elements are written in this order, all in the tempuri
                // namespace.
                writer.WriteElementString("ApplicationID", Namespace, _credentials.ApplicationID);
                writer.WriteElementString("SharedKey", Namespace, _credentials.SharedKey);
                writer.WriteElementString("IVP", Namespace, _credentials.IVP);
            }
        }
    }
}
