/*
 * Maps the FanSound table. Each row ties a fan name and a one-character direction code to an
 * operating point given by CFM, static pressure and RPM, along with the fan's diameter, its blade
 * count and eight sound power values, LW1 to LW8.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region Structs
[Table(TableName)]
public sealed class FanSoundDefinition
{
    internal const string TableName = "FanSound";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// Rows link to fans by name rather than by an Id key; FanDefinition.Sound is the NotMapped
    /// list that holds these rows.
    /// </summary>
    [Required]
    [StringLength(50)]
    public string FanName { get; set; }
    [Required]
    [StringLength(1)]
    public string DirectionCode { get; set; }
    public double CFM { get; set; }
    public double StaticPressure { get; set; }
    public double RPM { get; set; }
    public double Diameter { get; set; }
    public int BladeQuantity { get; set; }
    public double LW1 { get; set; }
    public double LW2 { get; set; }
    public double LW3 { get; set; }
    public double LW4 { get; set; }
    public double LW5 { get; set; }
    public double LW6 { get; set; }
    public double LW7 { get; set; }
    public double LW8 { get; set; }
}
#endregion
