using QUANOTO.Platform.Domain;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the SoundAttenuationComponent database table. </summary>
[Table(TableName)] public sealed class SoundAttenuationComponent
{
  /// <summary>
  /// Table name the [Table] attribute maps this entity to. The coefficient columns repeat those of
  /// PressureDropComponent, so an attenuator row also carries its own pressure-drop data, and the
  /// eight attenuation columns are one value per octave band.
  /// </summary>
  internal const string TableName = "SoundAttenuationComponent";


  /// <summary> Gets or sets the integer key value of this entity. </summary>
  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }
  /// <summary> Gets or sets the description. </summary>
  [Required] [StringLength(250)] public string Description { get; set; }
  /// <summary> Gets or sets the type of the component. </summary>
  [Required] [StringLength(50)] public string ComponentType { get; set; }
  /// <summary> Gets or sets the b0 component value. </summary>
  public double B0_inwg { get; set; }
  /// <summary> Gets or sets the b1 component value. </summary>
  public double B1_inwg { get; set; }
  /// <summary> Gets or sets the b2 component value. </summary>
  public double B2_inwg { get; set; }
  /// <summary> Gets or sets the b3 component value. </summary>
  public double B3_inwg { get; set; }
  /// <summary> Gets or sets the maximum face velocity value. </summary>
  public double MaxFaceVelocity_fpm { get; set; }


  /// <summary> Gets or sets the sound attenuation octave 1 value. </summary>
  public double AttenuationLW1 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 2 value. </summary>
  public double AttenuationLW2 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 3 value. </summary>
  public double AttenuationLW3 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 4 value. </summary>
  public double AttenuationLW4 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 5 value. </summary>
  public double AttenuationLW5 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 6 value. </summary>
  public double AttenuationLW6 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 7 value. </summary>
  public double AttenuationLW7 { get; set; }
  /// <summary> Gets or sets the sound attenuation octave 8 value. </summary>
  public double AttenuationLW8 { get; set; }
}
