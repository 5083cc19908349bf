using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// ForecastableOD class
    /// </summary>
    public class ForecastableOD : DomainObject
    {
        /// <summary>
        /// Gets or sets the order detail id
        /// </summary>
        public long OrderDetailId { get; set; }

        /// <summary>
        /// Gets or sets the order detail
        /// </summary>
        [NotMapped]
        public OrderDetail OrderDetail { get; set; }

        /// <summary>
        /// Gets or sets the is forecastable value. default to value 0
        /// </summary>
        public int IsForecastable { get; set; } = 0;

        /// <summary>
        /// Default constructor for ForecastableOD object.
        /// </summary>
        public ForecastableOD()
        {
        }

        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="ForecastableOD"/> class
        /// with the specified order detail ID and forecastable flag.
        /// </summary>
        /// <param name="orderDetailId">The unique identifier of the order detail.</param>
        /// <param name="isForecastable">
        /// Indicates whether the order detail is forecastable (0 = not forecastable, 1 = forecastable).
        /// </param>
        public ForecastableOD(long orderDetailId, int isForecastable)
        {
            // Stores the flag as given; the constructor does not check that it is 0 or 1, so any
            // other integer passes through unchanged.
            OrderDetailId = orderDetailId;
            // Leaves OrderDetail null; only the foreign key is set, so callers that need the
            // related detail must attach it separately.
            IsForecastable = isForecastable;
        }
    }
}
