/*
 * Holds the figures for one sound attenuator selection as plain settable properties with no
 * mapping attributes and no logic, so every value is stored and returned exactly as given. Two
 * attenuator groups share one thickness, and four coefficients and eight attenuation values sit
 * beside them.
 */
namespace QUANOTO.Platform.Entity;

public class ComplexSoundAttenuator
{
    public int SoundAttenuatorID { get; set; }
    public int SoundAttenuatorDefinitionID { get; set; }

    public double Thickness { get; set; }

    /// <summary>
    /// Group 1 and group 2 are independent triples; nothing here checks that quantity, height and
    /// length agree within a group or across the two.
    /// </summary>
    public int SoundAttenuator1Quantity { get; set; }
    public double SoundAttenuator1Height { get; set; }
    public double SoundAttenuator1Length { get; set; }

    public int SoundAttenuator2Quantity { get; set; }
    public double SoundAttenuator2Height { get; set; }
    public double SoundAttenuator2Length { get; set; }

    public string ConditionString { get; set; }
    
    public string FsType { get; set; }

    public string Description { get; set; }
    public double B0 { get; set; }
    public double B1 { get; set; }
    public double B2 { get; set; }
    public double B3 { get; set; }

    public double MaxFaceVelocity { get; set; }
    public double AttenuationLW1 { get; set; }
    public double AttenuationLW2 { get; set; }
    public double AttenuationLW3 { get; set; }
    public double AttenuationLW4 { get; set; }
    public double AttenuationLW5 { get; set; }
    public double AttenuationLW6 { get; set; }
    public double AttenuationLW7 { get; set; }
    public double AttenuationLW8 { get; set; }
}
