/*
 * Maps a software product to the Software table: a required name, an active flag, a creation date,
 * current and minimum version strings, and the licenses issued for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{

    [Table("Software")]
    public class Software
    {
        public Software()
        {

            // The collection is spelled Licences. Each License points back through SoftwareId and
            // its Software navigation.
            Licences = new HashSet<License>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(75)]
        public string SoftwareName { get; set; }

        public bool IsActive { get; set; }

        public DateTime CreatedDate { get; set; }
        [StringLength(50)]
        public string CurrentVersion { get; set; }
        [StringLength(50)]
        public string MinimumVersion { get; set; }
        public virtual ICollection<License> Licences { get; set; }
    }
}
