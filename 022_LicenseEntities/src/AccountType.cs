/*
 * Maps one row of the AccountType table. It holds a required description of up to 50 characters,
 * an active flag and the user accounts that reference it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{
    [Table("AccountType")]
    public class AccountType
    {
        public AccountType()
        {
            // Starting with an empty set lets callers add accounts without checking for null.
            UserAccounts = new HashSet<UserAccount>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(50)]
        public string Description { get; set; }

        public bool IsActive { get; set; }


        public virtual ICollection<UserAccount> UserAccounts { get; set; }
    }
}
