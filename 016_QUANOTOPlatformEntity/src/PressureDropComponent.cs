/*
 * Maps the PressureDropComponent table: an identity key, a required description and component
 * type, four coefficients B0 to B3 tagged inwg, and a maximum face velocity tagged fpm. It has no
 * base class and declares its own key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the PressureDropComponent database table. </summary>
[Table(TableName)] public sealed class PressureDropComponent
{
  internal const string TableName = "PressureDropComponent";


  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }

  [Required] [StringLength(250)] public string Description { get; set; }

  [Required] [StringLength(50)] public string ComponentType { get; set; }

  public double B0_inwg { get; set; }
  public double B1_inwg { get; set; }
  public double B2_inwg { get; set; }
  public double B3_inwg { get; set; }
  public double MaxFaceVelocity_fpm { get; set; }
}
