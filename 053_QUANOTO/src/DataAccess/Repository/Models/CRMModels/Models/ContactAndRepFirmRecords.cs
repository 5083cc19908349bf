using System.Collections.Generic;

namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// ContactAndRepFirmRecords class
    /// </summary>
    public class ContactAndRepFirmRecords
    {
        /// <summary>
        /// Gets or sets the contacts.
        /// </summary>
        public List<ContactRecord> Contacts { get; set; }

        /// <summary>
        /// Gets or sets the accounts.
        /// </summary>
        public List<RepFirmRecord> Accounts { get; set; }
    }
}
