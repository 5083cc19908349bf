/*
 * Maps one brazed-plate heat exchanger model: plate geometry, plate and circuit counts, area per
 * plate, enhancement factor, chevron angle, weights and a water pressure-drop correction factor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class HeatExchangerBrazedPlateDefinition
{
    internal const string TableName = "HeatExchangerBrazedPlate";

    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// Required and at most 50 characters; it has no initializer, so it holds null until it is set.
    /// </summary>
    [Required, StringLength(50)]
    public string Model { get; set; }

    public double PlateLength { get; set; }

    public double PlateWidth { get; set; }

    public double PlatePitch { get; set; }

    public double PlateThickness { get; set; }

    public int NumberOfPlates { get; set; }

    public double HeatExchangerAreaPerPlate { get; set; }

    public double SurfaceEnhancementFactor { get; set; }

    public double ChevronAngle { get; set; }

    public int NumberOfCircuits { get; set; }

    public double WeightHeatExchanger { get; set; }

    public double WeightWater { get; set; }

    public double CorrectionFactorWaterPD { get; set; }
}
