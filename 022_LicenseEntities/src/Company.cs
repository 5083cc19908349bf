/*
 * Maps one row of the Company table. It holds name, address and email columns whose lengths are
 * capped by StringLength, an active flag, a creation time and the company's user accounts.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;


namespace LicenseEntities
{
    [Table("Company")]
    public class Company
    {
        public Company()
        {
                
            // The collection starts empty and not null. Each UserAccount links back here through
            // its CompanyId key.
            UserAccounts = new HashSet<UserAccount>();
        }

        public int Id { get; set; }

        [StringLength(50)]
        public string CompanyName { get; set; }

        [StringLength(250)]
        public string Address { get; set; }

        [StringLength(50)]
        public string City { get; set; }

        [StringLength(50)]
        public string State { get; set; }

        [StringLength(20)]
        public string PostalCode { get; set; }

        [StringLength(50)]
        public string Country { get; set; }

        [StringLength(75)]
        public string CompanyEmail { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// The type is not nullable, so the value is never null. If nobody sets it, it keeps the
        /// DateTime default.
        /// </summary>
        public DateTime CreatedDate { get; set; }

     
        public virtual ICollection<UserAccount> UserAccounts { get; set; }
    }
}
