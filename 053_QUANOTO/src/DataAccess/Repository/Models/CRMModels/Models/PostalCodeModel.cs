namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// PostalCodeModel
    /// </summary>
    public class PostalCodeModel
    {
        /// <summary>
        /// Gets or sets the country
        /// </summary>
        public string Country {  get; set; }

        /// <summary>
        /// Gets or sets the postal code
        /// </summary>
        public string PostalCodevalue { get; set; }

    }
}
