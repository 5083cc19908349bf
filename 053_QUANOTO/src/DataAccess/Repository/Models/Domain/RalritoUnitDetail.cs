using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// RalritoUnitDetail class
    /// </summary>
    public class RalritoUnitDetail : DomainObject
    {
        /// <summary>
        /// Gets or sets the unit tag.
        /// </summary>
        public string UnitTag { get; set; }

        /// <summary>
        /// Gets or sets the product desc
        /// </summary>
        [NotMapped] 
        public string ProductDesc { get; set; }

        /// <summary>
        /// Gets or sets the unit quantity.
        /// </summary>
        public int UnitQuantity { get; set; }

        /// <summary>
        /// Gets or sets the unit list price.
        /// </summary>
        public double UnitListPrice { get; set; }

        /// <summary>
        /// Gets or sets the altitude
        /// </summary>
        [NotMapped]
        public int Altitude { get; set; }

        /// <summary>
        /// Gets or sets the unit type
        /// </summary>
        [NotMapped]
        public string UnitType { get; set; }

        /// <summary>
        /// Gets or sets the wintads version.
        /// </summary>
        public string WintadsVersion { get; set; }

        /// <summary>
        /// Gets or sets the wintads data.
        /// </summary>
        public byte[] WintadsData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is unit selected.
        /// </summary>
        public bool UnitSelected { get; set; }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the order detail ID.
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
        public OrderDetail OrderDetail { get; set; }
    }
}
