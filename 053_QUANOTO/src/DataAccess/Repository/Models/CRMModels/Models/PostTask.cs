using System;
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    /// <summary>
    /// PostTask class
    /// </summary>
    public class PostTask
    {
        /// <summary>
        /// Gets or sets the post request type.
        /// </summary>
        public PostTypeEnum PostTaskEnum {  get; set; }

        /// <summary>
        /// Gets or sets the URI string
        /// </summary>
        [Required]
        public string URI { get; set; }

        /// <summary>
        /// Gets or sets the forecasting job id
        /// </summary>
        public string ForecastingJobID { get; set; }

        /// <summary>
        /// Gets or sets the payload
        /// </summary>
        [Required]
        public Object PayLoad { get; set; }
    }
}
