/*
 * Maps one installation of licensed software on a machine to the Installation table and ties it to
 * a License through LicenseId. It holds the machine and user details, the software version, the
 * verification data and count, and the serial key that was used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{
    [Table("Installation")]
    public class Installation
    {
        public int Id { get; set; }

        /// <summary>
        /// The attribute names the License navigation property below and pairs it with this key.
        /// </summary>
        [ForeignKey("License")]
        public int LicenseId { get; set; }

        [StringLength(50)]
        public string SoftwareVersion { get; set; }

        [StringLength(500)]
        public string PCUid { get; set; }

        [StringLength(50)]
        public string PCName { get; set; }

        [StringLength(50)]
        public string PCUserName { get; set; }

        [StringLength(50)]
        public string PCUserDomain { get; set; }

        [StringLength(50)]
        public string PcOs { get; set; }

        public bool IsActive { get; set; }

        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Unlike CreatedDate, this is nullable, so a row that has never been modified can hold no
        /// value.
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        [StringLength(500)]
        public string VerificationBlob { get; set; }

        /// <summary>
        /// A plain int, so the count starts at zero until it is set.
        /// </summary>
        public int TimesVerified { get; set; }

        [StringLength(50)]
        public string SerialKeyUsed { get; set; }

        public virtual License License { get; set; }
    }
}
