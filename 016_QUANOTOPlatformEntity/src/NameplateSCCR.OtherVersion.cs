/*
 * Maps one row of the NameplateSCCR table: a required description plus two required integer
 * ratings, with the remaining columns coming from BaseEntity.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("NameplateSCCR")]
    public class NameplateSCCR : BaseEntity
    {
        [Required]
        [StringLength(250)]
        public string Description { get; set; }
        [Required]
        public int SCCR_kA { get; set; }
        [Required]
        public int SCCR_Vmax { get; set; }
    }
}
