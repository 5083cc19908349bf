using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// Class OrderDetailError
    /// </summary>
    public class OrderDetailError : DomainObject
    {
        /// <summary>
        /// Gets or sets the item number
        /// </summary>
        public long ItemNo { get; set; }

        /// <summary>
        /// Gets or sets the error code
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the error message
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the order detail
        /// </summary>
        [NotMapped]
        public OrderDetail OrderDetail { get; set; }

        /// <summary>
        /// Parameterless constructor, needed wherever the record is built by setting properties one
        /// at a time.
        /// </summary>
        public OrderDetailError() { }

        /// <summary>
        /// ItemNo and OrderDetail are left unset, so the caller must link the error to its item
        /// afterwards.
        /// </summary>
        public OrderDetailError(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }
    }
}
