namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// LocationModel class
    /// </summary>
    public class LocationsModel
    {
        /// <summary>
        /// Gets or sets the country name
        /// </summary>
        public string CountryName { get; set; }

        /// <summary>
        /// Gets or sets the state name
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        /// Gets or sets the county name
        /// </summary>
        public string CountyName { get; set; }
    }
}
