using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// An option string for one order detail, with its own GUID that is generated when the object
    /// is created.
    /// </summary>
    public class UnitOption : DomainObject
    {
        public UnitOption()
        {
            // A new GUID is made for every instance; a loaded row overwrites it with the stored
            // value.
            UnitOptionGUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Gets or sets the options
        /// </summary>
        public string Options { get; set; }

        /// <summary>
        /// Gets or sets the unit option identifier
        /// </summary>
        public string UnitOptionGUID { get; set; }

        /// <summary>
        /// Gets or sets the order detail identifier
        /// </summary>
        public long OrderDetailId { get; set; }

        /// <summary>
        /// Gets or sets the order detail GUID.
        /// This can be null for forecasting upload units
        /// </summary>
        public string OrderDetailGUID { get; set; }

        /// <summary>
        /// Gets or sets the order detail
        /// </summary>
        [NotMapped]
        public virtual OrderDetail OrderDetail { get; set; }
    }
}
