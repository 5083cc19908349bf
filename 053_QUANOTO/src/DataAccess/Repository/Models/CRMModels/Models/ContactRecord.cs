using System;
using System.Collections.Generic;

namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// ContactRecord class
    /// </summary>
    public class ContactRecord
    {
        /// <summary>
        /// Gets or sets the system type
        /// </summary>
        public string SystemType { get; set; }

        /// <summary>
        /// Gets or sets the contact identifier
        /// </summary>
        public string ContactId { get; set; }

        /// <summary>
        /// Gets or sets the account identifier
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// Gets or sets the account number
        /// </summary>
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the product
        /// </summary>
        public string Product { get; set; }

        /// <summary>
        /// Gets or sets the system option names.
        /// </summary>
        public string SystemOptionNames { get; set; }

        /// <summary>
        /// Gets or sets the managed account ids.
        /// </summary>
        public string ManagedAccountIds { get; set; }

        /// <summary>
        /// Gets or sets the rep firm record
        /// </summary>
        public RepFirmRecord RepFirmRecord { get; set; }
        
        /// <summary>
        /// Gets or sets the modified date.
        /// </summary>
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string  Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        public string EmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the access level.
        /// </summary>
        public string AccessLevel { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the rep firm records
        /// </summary>
        public List<RepFirmRecord> RepFirmRecords { get; set; } = new List<RepFirmRecord>();
    }
}
