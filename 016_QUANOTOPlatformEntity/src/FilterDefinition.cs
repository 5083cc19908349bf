/*
 * Maps one filter row linked through SoundAttenuationComponentId to a SoundAttenuationComponent,
 * and exposes that component's description, B0–B3 values, face-velocity limit and eight
 * attenuation values as read-through properties. Setting Rating or Type also fills an unmapped
 * display string looked up in Resources. ToString combines the component description with the
 * filter sizes.
 */
namespace QUANOTO.Platform.Entity;

using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations.Schema;

[Table(TableName)]
public class FilterDefinition : BaseEntity
{
    internal const string TableName = "Filter";

    public int SoundAttenuationComponentId { get; set; }

    public string? Notes { get; set; }

    public bool IsOutsideAirFilter { get; set; }

    public bool IsOutsideAirHeatWheelFilter { get; set; }

    public bool IsExhaustAirHeatWheelFilter { get; set; }

    public bool IsCoilPreFilter { get; set; }

    public bool IsCoilFilter { get; set; }

    public bool IsFinalPreFilter { get; set; }

    public bool IsFinalFilter { get; set; }

    public double? Efficiency { get; set; }

    private AirFilterRating? _rating;

    /// <summary>
    /// Setting a non-null rating looks up DisplayRating in Resources.AirFilterDisplayRatings;
    /// setting null stores null and leaves DisplayRating as it was.
    /// </summary>
    public AirFilterRating? Rating
    {
        get => _rating;
        set 
        { 
            _rating = value; 
            if (value != null)
            {
                DisplayRating = Resources.AirFilterDisplayRatings[value.Value];
            } 
        }
    }

    private AirFilterType _type;

    /// <summary>
    /// Every assignment through this property refreshes DisplayType from
    /// Resources.AirFilterDisplayTypes.
    /// </summary>
    public AirFilterType Type
    {
        get => _type;
        set
        {
            _type = value;
            DisplayType = Resources.AirFilterDisplayTypes[value];
        }
    }

    /// <summary>
    /// One thickness is shared by both filter size groups, as ToString shows.
    /// </summary>
    public double Thickness { get; set; }

    public int Filter1Quantity { get; set; }

    public double Filter1Height { get; set; }

    public double Filter1Length { get; set; }

    /// <summary>
    /// Second size group; ToString leaves it out when Filter2Quantity is zero or negative.
    /// </summary>
    public int Filter2Quantity { get; set; }

    public double Filter2Height { get; set; }

    public double Filter2Length { get; set; }

    public virtual SoundAttenuationComponent Component { get; set; } = null!;

    /// <summary>
    /// This value and the ones below read straight from Component, so Component must be loaded
    /// before any of them is read.
    /// </summary>
    public string Description => Component.Description;

    public double B0_inwg => Component.B0_inwg;

    public double B1_inwg => Component.B1_inwg;

    public double B2_inwg => Component.B2_inwg;

    public double B3_inwg => Component.B3_inwg;

    public double MaxFaceVelocity_fpm => Component.MaxFaceVelocity_fpm;

    public double AttenuationLW1 => Component.AttenuationLW1;

    public double AttenuationLW2 => Component.AttenuationLW2;

    public double AttenuationLW3 => Component.AttenuationLW3;

    public double AttenuationLW4 => Component.AttenuationLW4;

    public double AttenuationLW5 => Component.AttenuationLW5;

    public double AttenuationLW6 => Component.AttenuationLW6;

    public double AttenuationLW7 => Component.AttenuationLW7;

    public double AttenuationLW8 => Component.AttenuationLW8;

    [NotMapped]
    internal string DisplayRating { get; private set; } = null!;

    [NotMapped]
    internal string DisplayType { get; private set; } = null!;

    /// <summary>
    /// Example: Description "Panel", 24×20, thickness 2, quantity 4 and no second group gives
    /// "Panel, #1 24×20×2 (4)"; a second group of 2 at 12×20 appends ", #2 12×20×2 (2)".
    /// </summary>
    public override string ToString()
    {
        var output = $"{Description}, #1 {Filter1Height}×{Filter1Length}×{Thickness} ({Filter1Quantity})";
        if (Filter2Quantity > 0)
        {
            output += $", #2 {Filter2Height}×{Filter2Length}×{Thickness} ({Filter2Quantity})";
        }
        return output;
    }
}
