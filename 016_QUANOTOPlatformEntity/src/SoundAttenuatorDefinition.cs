using QUANOTO.Platform.Domain;

using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the SoundAttenuator database table. </summary>
[Table(TableName)] public class SoundAttenuatorDefinition : BaseEntity
{
  /// <summary>
  /// Table name the [Table] attribute maps this entity to; rows link to SoundAttenuationComponent
  /// through SoundAttenuationComponentId.
  /// </summary>
  internal const string TableName = "SoundAttenuator";


  #region Properties

  #region Columns
  /// <summary> Gets or sets the key of the sound attenuation component. </summary>
  public int SoundAttenuationComponentId { get; set; }
  /// <summary> Gets or sets the thickness value. </summary>
  public double Thickness_in { get; set; }
  /// <summary> Gets or sets the quantity value. </summary>
  public int Quantity { get; set; }
  #endregion
  //The height property for the silencer (how tall from the bottom to the top) in the Y axis
  public double Height_in { get; set; }
  //The length property for the silencer (how long from the left to the right) in the X axis
  public double Length_in { get; set; }
  // Navigation property for foreign key relationship
  public virtual SoundAttenuationComponent Component { get; set; }
  #region Redirect Properties
  /// <summary>
  /// Every redirect property reads through Component, so the navigation property must be loaded
  /// first; when it is null each of these getters throws, including ToString.
  /// </summary>
  public string Description => Component.Description;
  /// <summary> Gets the b0 component value. </summary>
  public double B0_inwg => Component.B0_inwg;
  /// <summary> Gets the b1 component value. </summary>
  public double B1_inwg => Component.B1_inwg;
  /// <summary> Gets the b2 component value. </summary>
  public double B2_inwg => Component.B2_inwg;
  /// <summary> Gets the b3 component value. </summary>
  public double B3_inwg => Component.B3_inwg;
  /// <summary> Gets the maximum face velocity value. </summary>
  public double MaxFaceVelocity_fpm => Component.MaxFaceVelocity_fpm;
  /// <summary> Gets the sound attenuation octave 1 value. </summary>
  public double AttenuationLW1 => Component.AttenuationLW1;
  /// <summary> Gets the sound attenuation octave 2 value. </summary>
  public double AttenuationLW2 => Component.AttenuationLW2;
  /// <summary> Gets the sound attenuation octave 3 value. </summary>
  public double AttenuationLW3 => Component.AttenuationLW3;
  /// <summary> Gets the sound attenuation octave 4 value. </summary>
  public double AttenuationLW4 => Component.AttenuationLW4;
  /// <summary> Gets the sound attenuation octave 5 value. </summary>
  public double AttenuationLW5 => Component.AttenuationLW5;
  /// <summary> Gets the sound attenuation octave 6 value. </summary>
  public double AttenuationLW6 => Component.AttenuationLW6;
  /// <summary> Gets the sound attenuation octave 7 value. </summary>
  public double AttenuationLW7 => Component.AttenuationLW7;
  /// <summary> Gets the sound attenuation octave 8 value. </summary>
  public double AttenuationLW8 => Component.AttenuationLW8;
  #endregion
  #endregion
  /// <summary>
  /// Returns the key and the component description. It reads Component, so it also needs the
  /// navigation property loaded.
  /// </summary>
  public override string ToString()
  {
    return $"{Id}, Description: {Description}";
  }
}
