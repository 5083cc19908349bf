using QUANOTO.DataAccess.Models;
using System;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// Representative details sit directly on the account; IsActive is an integer flag rather than
    /// a bool.
    /// </summary>
    public class NationalAccount : DomainObject
    {
        /// <summary>
        /// Gets or sets the name of the account.
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets the flag indicating if the account is active.
        /// </summary>
        public int IsActive { get; set; }

        /// <summary>
        /// Gets or sets the rep (repesentative) number.
        /// </summary>
        public string RepNumber { get; set; }

        /// <summary>
        /// Gets or sets the rep (representative) name.
        /// </summary>
        public string RepName { get; set; }

        /// <summary>
        /// Gets or sets the rep (representative) email.
        /// </summary>
        public string RepEmail { get; set; }

        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        public DateTime CreatedDate { get; set; }
    }
}
