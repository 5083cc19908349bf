/*
 * Maps a license given to a user account for one software product to the License table. It links
 * to UserAccount, Software and Status, and it collects the installations made under the license.
 * The installation limit, status, dates and rep id may all be null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{
    [Table("License")]
    public class License
    {
        public License()
        {

            Installations = new HashSet<Installation>();
        }

        public int Id { get; set; }

        /// <summary>
        /// Unlike SoftwareId and Status, this key has no ForeignKey attribute.
        /// </summary>
        public int AccountId { get; set; }

        [ForeignKey("Software")]
        public int SoftwareId { get; set; }

        public int? AllowedInstallations { get; set; }

        public int MaxOffline { get; set; }

        [Required]
        [StringLength(20)]
        public string IVP { get; set; }

        /// <summary>
        /// The key property already uses the name Status, so the navigation is called Status1, and
        /// this attribute joins the two.
        /// </summary>
        [ForeignKey("Status1")]
        public int? Status { get; set; }

        public DateTime? LastValidationDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public DateTime CreatedDate { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public int? RequestingRepId { get; set; }

        [StringLength(50)]
        public string AssignedSerial { get; set; }

        public virtual UserAccount Account { get; set; }


        public virtual Status Status1 { get; set; }

        public virtual Software Software { get; set; }

        /// <summary>
        /// The collection starts empty. Each Installation points back through LicenseId.
        /// </summary>
        public virtual ICollection<Installation> Installations { get; set; }
    }
}
