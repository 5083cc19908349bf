/*
 * Maps one chiller barrel: inside diameter, baffles and baffle cut, circuits, passes, tube counts
 * for up to three circuits, tube length, diameter and ratios, weights and a water pressure-drop
 * correction factor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class HeatExchangerChillerBarrel
{
    internal const string TableName = "HeatExchangerChillerBarrel";

    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// Optional here, unlike the required Model on the other heat exchanger tables.
    /// </summary>
    [StringLength(50)]
    public string? Model { get; set; }

    public double? BarrelInsideDiameter { get; set; }

    public int? NumberOfBaffles { get; set; }

    public double? BaffleCutPercent { get; set; }

    public int? NumberOfCircuits { get; set; }

    public int? NumberOfPasses { get; set; }

    public int? NumberOfTubesCircuit1 { get; set; }

    public int? NumberOfTubesCircuit2 { get; set; }

    public int? NumberOfTubesCircuit3 { get; set; }

    public double? TubeLength { get; set; }

    public double? TubeOD { get; set; }

    public double? TubeDiameterRatio {  get; set; }

    public double? PitchRatio {  get; set; }

    public double? WeightHeatExchanger { get; set; }

    public double? WeightWater { get; set; }

    /// <summary>
    /// The only non-nullable value besides Id, so every row must supply it.
    /// </summary>
    public double CorrectionFactorWaterPD { get; set; }
}
