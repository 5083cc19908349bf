/*
 * Maps one coaxial heat exchanger model: a GPM flow range, weights and three three-term
 * coefficient sets (C0–C2, E0–E2 and PD0–PD2). Every one of these values is nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class HeatExchangerCoaxial
{
    internal const string TableName = "HeatExchangerCoaxial";

    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Required, StringLength(50)]
    public string Model { get; set; }

    /// <summary>
    /// Either bound may be null, so callers check HasValue before comparing a flow against it.
    /// </summary>
    public double? MinGPM { get; set; }

    public double? MaxGPM { get; set; }

    public double? WeightHeatExchanger { get; set; }

    public double? WeightWater { get; set; }

    public double? C0 { get; set; }

    public double? C1 { get; set; }

    public double? C2 { get; set; }

    public double? E0 { get; set; }

    public double? E1 { get; set; }

    public double? E2 { get; set; }

    public double? PD0 { get; set; }

    public double? PD1 { get; set; }

    public double? PD2 { get; set; }
}
