/*
 * Maps a license status to the Status table: a required description of up to 50 characters, an
 * active flag and the licenses that carry this status.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{
    [Table("Status")]
    public class Status
    {
        public Status()
        {
            Licenses = new HashSet<License>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(50)]
        public string Description { get; set; }

        public bool IsActive { get; set; }

        public virtual ICollection<License> Licenses { get; set; }
    }
}
