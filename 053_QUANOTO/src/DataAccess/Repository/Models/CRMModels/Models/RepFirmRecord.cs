using System;
using System.Collections.Generic;

namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// RepFirmMmodel
    /// </summary>
    public class RepFirmRecord
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RepFirmRecord() { }

        /// <summary>
        /// Declared but never read or written by any member shown; the contacts actually travel on
        /// ContactRecord.RepFirmRecords.
        /// </summary>
        private IEnumerable<ContactRecord> _contactRecords;

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the rep number.
        /// </summary>
        public string RepNumber { get; set; }

        /// <summary>
        /// Gets or sets the account identifier
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// Gets or sets the account number
        /// </summary>
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the zipcode
        /// </summary>
        public string Zipcode { get; set; }

        /// <summary>
        /// Gets or sets the last time the account record was modified.
        /// </summary>
        public DateTime ModifiedDate { get; set; }
    }
}
