namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// RepInfoModel class
    /// </summary>
    public class RepInfoModel
    {
        /// <summary>
        /// Gets or sets the repnumber
        /// </summary>
        public string RepNumber {  get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the telephone
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Gets or sets the emailaddress
        /// </summary>
        public string Emailaddress { get; set; }

        /// <summary>
        /// Gets or sets the address2 line1
        /// </summary>
        public string Address2_line1 { get; set; }

        /// <summary>
        /// Gets or sets the address2 line2
        /// </summary>
        public string Address2_line2 { get; set; }

        /// <summary>
        /// Gets or sets the address2 line3
        /// </summary>
        public string Address2_line3 { get; set; }

        /// <summary>
        /// Gets or sets the state
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the city
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the postal code
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the country
        /// </summary>
        public string Country { get; set; }

    }
}
