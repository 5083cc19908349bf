using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// UnitNameplate class
    /// </summary>
    public class UnitNameplate : DomainObject
    {
        /// <summary>
        /// Every new instance gets a fresh GUID, so two nameplates are never given the same one by
        /// default.
        /// </summary>
        public UnitNameplate()
        {
            // Objects filled from stored data have this value replaced by the saved GUID, so the
            // generated one only lasts for new records.
            UnitNameplateGUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Gets or sets the nameplate.
        /// </summary>
        public string Nameplate { get; set; }

        /// <summary>
        /// Gets or sets the unit nameplate identifier
        /// </summary>
        public string UnitNameplateGUID { get; set; }

        /// <summary>
        /// Gets or sets the order detail identifier
        /// </summary>
        public long OrderDetailId { get; set; }

        /// <summary>
        /// Gets or sets the order detail GUID
        /// </summary>
        public string OrderDetailGUID { get; set; }

        /// <summary>
        /// Gets or sets the order detail
        /// </summary>
        [NotMapped]
        public virtual OrderDetail OrderDetail { get; set; }
    }
}
