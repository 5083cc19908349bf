/*
 * Supplies the key and the shared columns for an entity class that derives from it. The key is a
 * database-generated identity. Gen, ConditionString and FsType are required with length caps,
 * while BoxSize and Size may be null.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    public class BaseEntityVoltageRequiredConditionString
    {
        /// <summary>
        /// The database assigns the value on insert, so a new instance keeps 0 until it has been
        /// saved.
        /// </summary>
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [Required]
        [StringLength(20)]
        public string Gen { get; set; }
        [StringLength(20)]
        public string BoxSize { get; set; }
        [StringLength(100)]
        public string Size { get; set; }
        [Required]
        [StringLength(500)]
        public string ConditionString { get; set; }
        [Required]
        [StringLength(50)]
        public string FsType { get; set; }
    }
}
