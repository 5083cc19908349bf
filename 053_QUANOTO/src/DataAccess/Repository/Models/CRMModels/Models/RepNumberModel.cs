namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// RepNumberModel class
    /// </summary>
    public class RepNumberModel
    {
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the rep number
        /// </summary>
        public string RepNumber {  get; set; }
    }
}
