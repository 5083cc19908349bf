/*
 * Two more base classes for database entities, with the same key and classification columns as
 * BaseEntity. The first makes Gen, ConditionString and FsType required; the second adds a Voltage
 * column and requires none of its strings. Each has a copy constructor that copies every column,
 * Id included.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Unlike BaseEntity, records of this type must carry Gen, ConditionString and FsType values.
    /// </summary>
    public class BaseEntityRequiredConditionString
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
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

        public BaseEntityRequiredConditionString() { }

        /// <summary>
        /// Copies every column including Id, so the copy carries the same row key; a null other
        /// throws.
        /// </summary>
        public BaseEntityRequiredConditionString(BaseEntityRequiredConditionString other)
        {
            Id = other.Id;
            Gen = other.Gen;
            BoxSize = other.BoxSize;
            Size = other.Size;
            ConditionString = other.ConditionString;
            FsType = other.FsType;
        }
    }

    /// <summary>
    /// Same optional columns as BaseEntity, plus Voltage of up to 20 characters.
    /// </summary>
    public class BaseEntityVoltage
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [StringLength(20)]
        public string Gen { get; set; }

        [StringLength(20)]
        public string BoxSize { get; set; }

        [StringLength(100)]
        public string Size { get; set; }

        [StringLength(20)]
        public string Voltage { get; set; }

        [StringLength(500)]
        public string ConditionString { get; set; }

        [StringLength(50)]
        public string FsType { get; set; }

        public BaseEntityVoltage() { }

        /// <summary>
        /// Copies all columns, Voltage included; a null other throws.
        /// </summary>
        public BaseEntityVoltage(BaseEntityVoltage other)
        {
            Id = other.Id;
            Gen = other.Gen;
            BoxSize = other.BoxSize;
            Size = other.Size;
            Voltage = other.Voltage;
            ConditionString = other.ConditionString;
            FsType = other.FsType;
        }
    }
}
