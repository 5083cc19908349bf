using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// RepOrderInfo class
    /// </summary>
    public class RepOrderInfo : DomainObject
    {
        /// <summary>
        /// Gets or sets the rep order info job id
        /// </summary>
        public long JobID { get; set; }

        /// <summary>
        /// Gets or sets the order header
        /// </summary>
        [Required]
        [NotMapped]
        public OrderHeader OrderHeader { get; set; }

        /// <summary>
        /// Gets or sets the contact name.
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Gets or sets the contact email.
        /// </summary>
        public string ContactEmail { get; set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the client.
        /// </summary>
        public string ClientID { get; set; }

        /// <summary>
        /// Gets or sets the number of the rep(representative).
        /// </summary>
        public string RepNumber { get; set; }

        /// <summary>
        /// Gets or sets the commission percentage of the rep (representative).
        /// </summary>
        public double? RepComPer { get; set; }

        /// <summary>
        /// Gets or sets the account id
        /// </summary>
        [Required]
        public int AccountID { get; set; }

        /// <summary>
        /// Gets or sets the id of the type of rep order info.
        /// </summary>
        [Required]
        public long RepOrderInfoTypeId { get; set; }

        /// <summary>
        /// Gets or sets the type of the rep order info.
        /// </summary>
        [NotMapped]
        public RepOrderInfoType RepOrderInfoType { get; set; }

        /// <summary>
        /// Parameterless constructor; Required fields then stay at their defaults until set, e.g.
        /// AccountID 0.
        /// </summary>
        public RepOrderInfo() { }

        /// <summary>
        /// The parameter order differs from the assignment order below; callers must follow this
        /// signature, where clientID comes before repNumber.
        /// </summary>
        public RepOrderInfo(long jobId,
            string contactName,
            string contactEmail,
            string companyName,
            string clientID,
            string repNumber,
            double? repComPer,
            long repOrderInfoTypeId,
            int accountID)
        {
            JobID = jobId;
            ContactName = contactName;
            ContactEmail = contactEmail;
            CompanyName = companyName;
            RepNumber = repNumber;
            // Null means no commission percentage was given, which is distinct from 0.
            RepComPer = repComPer;
            RepOrderInfoTypeId = repOrderInfoTypeId;
            AccountID = accountID;
            ClientID = clientID;
        }
    }
}
