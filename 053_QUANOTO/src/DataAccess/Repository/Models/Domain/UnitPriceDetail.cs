using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// One priced option line for an order detail; the price is a decimal rather than the double
    /// used for unit list prices.
    /// </summary>
    public class UnitPriceDetail : DomainObject
    {
        /// <summary>
        /// Gets or sets the type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the option
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        /// Gets or sets the category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the option description
        /// </summary>
        public string OptionDescription { get; set; }

        /// <summary>
        /// Gets or sets the category description
        /// </summary>
        public string CategoryDescription { get; set; }

        /// <summary>
        /// Gets or sets the option price
        /// </summary>
        public decimal OptionPrice { get; set; }

        /// <summary>
        /// Gets or sets the order detail identifier
        /// </summary>
        public long OrderDetailId { get; set; }
    }
}
