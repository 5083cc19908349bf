/*
 * Maps a Validation table row for Entity Framework: each row pairs a Code and a numeric Value with
 * a stage, an optional component type, an FsType and a ConditionString, under a database-generated
 * identity key.
 */
namespace QUANOTO.Platform.Entity
{
    [System.ComponentModel.DataAnnotations.Schema.Table("Validation")]
    public class Validation
    {
        [System.ComponentModel.DataAnnotations.Key()]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        [System.ComponentModel.DataAnnotations.Required()]
        public int Id { get; set; }
        /// <summary>
        /// Required and capped at 10 characters, so a null, empty or longer stage fails annotation
        /// validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ValidationStage { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string ComponentType { get; set; }
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(150)]
        public string Code { get; set; }
        /// <summary>
        /// Value is a non-nullable double, so Required never fails here, and an unset value is
        /// saved as 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required()]
        public double Value { get; set; }
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string FsType { get; set; }
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(500)]
        public string ConditionString { get; set; }
    }
}
