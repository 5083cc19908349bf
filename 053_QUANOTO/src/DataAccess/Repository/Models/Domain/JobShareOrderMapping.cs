using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// Class JobShareOrderMapping
    /// </summary>
    public class JobShareOrderMapping : DomainObject
    {
        /// <summary>
        /// Gets or sets the current version number
        /// </summary>
        public int CurrentVersionNumber { get; set; }

        /// <summary>
        /// Gets or sets the created date
        /// </summary>
        public long CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets the modified date
        /// </summary>
        public long ModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the job identifier
        /// </summary>
        public long JobId { get; set; }

        /// <summary>
        /// Gets or sets the order header
        /// </summary>
        [NotMapped]
        public OrderHeader OrderHeader { get; set; }

        /// <summary>
        /// Gets or sets the job share.
        /// </summary>
        public string JobShareGuid { get; set; } = string.Empty;
    }
}
