/*
 * Maps a Weight table row for Entity Framework, holding an optional weight with its X, Y and Z CG
 * values, a lookup key, a block type, an operating-only flag and required FsType and
 * ConditionString text.
 */
using System;

namespace QUANOTO.Platform.Entity
{
    [System.ComponentModel.DataAnnotations.Schema.Table("Weight")]
    public class Weight
    {
        [System.ComponentModel.DataAnnotations.Key()]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(250)]
        public string Description { get; set; }
        /// <summary>
        /// C# forbids a member with the same name as its enclosing class, so the property is
        /// Weight1 and Column maps it back to the Weight column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("Weight")]
        public Nullable<double> Weight1 { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string WeightLookup { get; set; }
        public Nullable<double> CGX_in { get; set; }
        public Nullable<double> CGY_in { get; set; }
        public Nullable<double> CGZ_in { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string BlockType { get; set; }
        /// <summary>
        /// A bool always has a value, so Required cannot fail here, and an unset flag is saved as
        /// false.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required()]
        public bool OperatingOnly { get; set; }
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string FsType { get; set; }
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(500)]
        public string ConditionString { get; set; }
    }
}
