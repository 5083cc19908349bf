using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// ForecastableOH class
    /// </summary>
    public class ForecastableOH : DomainObject
    {
        /// <summary>
        /// Gets or sets the job identifier
        /// </summary>
        public long JobID { get; set; }

        /// <summary>
        /// Gets or sets the order header
        /// </summary>
        [NotMapped]
        public OrderHeader OrderHeader { get; set; }

        /// <summary>
        /// Gets or sets the is forecastable value. The default to value 0
        /// </summary>
        public int IsForecastable { get; set; } = 0;

        /// <summary>
        /// Gets or sets the ForecasterName
        /// </summary>
        public string ForecasterName { get; set; }

        /// <summary>
        /// Gets or sets the ForecasterEmail
        /// </summary>
        public string ForecasterEmail { get; set; }

        /// <summary>
        /// Default constructor for ForecastableOH object.
        /// </summary>
        public ForecastableOH() { }

        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="ForecastableOH"/> class
        /// with the specified forecasting metadata.
        /// </summary>
        /// <param name="jobID">The unique identifier of the job associated with the forecast.</param>
        /// <param name="isForecastable">
        /// Indicates whether the job is forecastable (0 = not forecastable, 1 = forecastable).
        /// </param>
        /// <param name="forecasterName">The full name of the person performing the forecast.</param>
        /// <param name="forecasterEmail">The email address of the forecaster associated with the job.</param>
        public ForecastableOH(long  jobID, int isForecastable, string forecasterName, string forecasterEmail)
        {
            // Only the key and scalar fields are set here; OrderHeader stays null until a caller
            // assigns it.
            JobID = jobID;
            // The flag is copied without range checks; 0 and 1 are the documented values, but any
            // integer is accepted.
            IsForecastable = isForecastable;
            // Name and email may be null; nothing in this constructor requires either to be
            // present.
            ForecasterName = forecasterName;
            ForecasterEmail = forecasterEmail;
        }
    }
}
