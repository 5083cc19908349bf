/*
 * A plain record of one shared job, with only settable properties and no logic of its own; unset
 * value-type properties keep their defaults, so an unset Guid is Guid.Empty and an unset number is
 * zero.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    /// <summary>
    /// A job shared through the eCat cloud; JobBlob is the whole order, encrypted.
    /// </summary>
    public class JobShare {
        public Guid JobGuid { get; set; }
        public string JobTitle { get; set; }
        public string JobDescription { get; set; }
        public string JobBlob { get; set; }
        public int JobStatusId { get; set; }
        public string JobStatusName { get; set; }
        public Guid RepFirmId { get; set; }
        public string ProjectNumber { get; set; }
        public string ClientName { get; set; }
        public double EstimatedValue { get; set; }
        public double ActualValue { get; set; }
        /// <summary>
        /// The start, end, due and assignment dates are nullable, so an unset one stays null, while
        /// CreatedDate and ModifiedDate are not and read as DateTime.MinValue until set.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? DueDate { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string Priority { get; set; }
        public Guid CreatedBy { get; set; }
        public Guid ModifiedBy { get; set; }
        public double PricingVersion { get; set; }
        public int CurrentVersionNumber { get; set; }
        public string AssignmentRole { get; set; }
        public DateTime? AssignedDate { get; set; }
    }
}
