/*
 * Maps a user account to the UserAccount table. Each account belongs to one Company through
 * CompanyId, may have a type through AccountType, and holds the licenses issued to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{

    [Table("UserAccount")]
    public class UserAccount
    {
        public UserAccount()
        {

            // Starts empty. Each License refers back through its Account navigation.
            Licenses = new HashSet<License>();
        }

        public int Id { get; set; }

        [StringLength(50)]
        public string FirstName { get; set; }

        [StringLength(50)]
        public string LastName { get; set; }

        /// <summary>
        /// CompanyId is a non-nullable int, so every account carries a company key, while its
        /// AccountType key may be null.
        /// </summary>
        [ForeignKey("Company")]
        public int CompanyId { get; set; }

        public bool IsCompanyAdmin { get; set; }

        [StringLength(50)]
        public string Email { get; set; }

        /// <summary>
        /// The int key already uses the name AccountType, so the navigation is called AccountType1,
        /// and this attribute pairs the two.
        /// </summary>
        [ForeignKey("AccountType1")]
        public int? AccountType { get; set; }

        [StringLength(100)]
        public string Username { get; set; }

        public DateTime CreatedDate { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public int expid { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        public virtual AccountType AccountType1 { get; set; }

        public virtual Company Company { get; set; }

        public virtual ICollection<License> Licenses { get; set; }
    }
}
