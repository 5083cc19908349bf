using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// Class OrderStatusUpdateTime
    /// </summary>
    public class OrderStatusUpdateTime : DomainObject
    {
        /// <summary>
        /// Gets or sets the updated date
        /// </summary>
        public DateTime UpdatedDate { get; set; }

        /// <summary>
        /// Gets or sets the order header job id
        /// </summary>
        public long JobId { get; set; }
    }
}
