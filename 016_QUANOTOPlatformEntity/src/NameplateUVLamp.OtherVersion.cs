/*
 * Maps one row of the NameplateUVLamp table: a required description plus a voltage and a wattage,
 * both stored as non-nullable ints.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("NameplateUVLamp")]
    public class NameplateUVLamp : BaseEntity
    {
        [Required]
        [StringLength(250)]
        public string Description { get; set; }
        public int Voltage { get; set; }
        public int Wattage_W { get; set; }
    }
}
