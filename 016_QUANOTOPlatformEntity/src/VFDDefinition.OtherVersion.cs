/*
 * Maps a VFDDefinition table row for Entity Framework, with a database-generated identity key, an
 * optional maximum horse power and weight, and length-capped Description, FsType and
 * ConditionString text.
 */
using System;

namespace QUANOTO.Platform.Entity
{
    [System.ComponentModel.DataAnnotations.Schema.Table("VFDDefinition")]
    public class VFDDefinition
    {
        [System.ComponentModel.DataAnnotations.Key()]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a row with no value in this column loads as null rather than as zero.
        /// </summary>
        public Nullable<double> MaxHorsePower { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(250)]
        public string Description { get; set; }
        public Nullable<double> Weight { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string FsType { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(500)]
        public string ConditionString { get; set; }
    }
}
