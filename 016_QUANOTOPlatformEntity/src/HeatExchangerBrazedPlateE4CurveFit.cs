/*
 * Holds curve-fit coefficients for one brazed-plate model, keyed by Model. They come in groups:
 * C1–C3 with UADesign, DP1–DP3 with GPMDesign, PressureDrop0–2 with PressureDropGPMDesign, and
 * seven-term evaporator and condenser sets, each with its design flow, temperature difference,
 * saturation temperature and effectiveness. Every value is nullable, so a row can leave whole
 * groups empty, and callers must check each value before using it.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class HeatExchangerBrazedPlateE4CurveFit
{
    internal const string TableName = "HeatExchangerBrazedPlateE4CurveFit";

    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// Required and at most 50 characters, unlike the optional Description of up to 250.
    /// </summary>
    [Required, StringLength(50)]
    public string Model { get; set; }

    [StringLength(250)]
    public string? Description { get; set; }

    public double? C1 { get; set; }

    public double? C2 { get; set; }

    public double? C3 { get; set; }

    public double? UADesign {  get; set; }

    public double? DP1 { get; set; }

    public double? DP2 { get; set; }

    public double? DP3 { get; set; }

    public double? GPMDesign { get; set; }

    public double? MinGPM { get; set; }

    public double? MaxGPM { get; set; }

    /// <summary>
    /// Nullable here, unlike the int count on HeatExchangerBrazedPlateDefinition.
    /// </summary>
    public int? NumberOfCircuits { get; set; }

    public double? PressureDropGPMDesign { get; set; }

    public double? PressureDrop0 { get; set; }

    public double? PressureDrop1 { get; set; }
    
    public double? PressureDrop2 { get; set; }

    public double? EvapGPMDesign { get; set; }

    public double? EvapTDDesign { get; set; }

    public double? EvapTsatDesign { get; set; }

    public double? EvapEffDesign { get; set; }

    /// <summary>
    /// Evap0–Evap6 form one seven-term set; Cond0–Cond6 below mirror it with their own design
    /// values.
    /// </summary>
    public double? Evap0 { get; set; }

    public double? Evap1 { get; set; }

    public double? Evap2 { get; set; }

    public double? Evap3 { get; set; }

    public double? Evap4 { get; set; }

    public double? Evap5 { get; set; }

    public double? Evap6 { get; set; }

    public double? CondGPMDesign { get; set; }

    public double? CondTDDesign { get; set; }

    public double? CondTsatDesign { get; set; }

    public double? CondEffDesign { get; set; }

    public double? Cond0 { get; set; }

    public double? Cond1 { get; set; }

    public double? Cond2 { get; set; }

    public double? Cond3 { get; set; }

    public double? Cond4 { get; set; }

    public double? Cond5 { get; set; }

    public double? Cond6 { get; set; }
}
