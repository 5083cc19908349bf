/*
 * Maps the Fan lookup table of fan geometry and limits, with Column attributes that rename several
 * columns so the properties carry unit suffixes. Sound and Curve are NotMapped lists of
 * FanSoundDefinition and FanDataDefinition rows that the table mapping does not fill, so other
 * code must attach them. ConvertToFanStyle turns a one-letter code into a FanStyle and throws on
 * anything else.
 */
using QUANOTO.Platform.Domain.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class FanDefinition
{
    internal const string TableName = "Fan";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    [Required]
    [StringLength(50)]
    [Column("FanName")]
    public string Name { get; set; }
    [StringLength(250)]
    public string Description { get; set; }
    [StringLength(250)]
    public string Notes { get; set; }
    public double RPMTest { get; set; }
    [Column("Diameter")]
    public double Diameter_in { get; set; }
    [Column("Width")]
    public double Width_in { get; set; }
    [Column("Pitch")]
    public double? Pitch_degree { get; set; }
    public double RPMMax { get; set; }
    public double SPBaseMax { get; set; }
    [StringLength(1)]
    public FanStyle FanStyle { get; set; }
    public int BladeQuantity { get; set; }
    public double? WR2 { get; set; }
    public double? Weight { get; set; }
    [Column("InletArea")]
    public double? InletArea_ft2 { get; set; }
    [Column("OutletArea")]
    public double? OutletArea_ft2 { get; set; }
    public bool IsFanMotorCombinationCurve { get; set; }
    [StringLength(50)]
    public string PairedMotorName { get; set; }
    [StringLength(50)]
    public string AvailableFanBands { get; set; }

    /// <summary>
    /// Not loaded with the row and null until assigned; the same holds for Curve.
    /// </summary>
    [NotMapped]
    internal List<FanSoundDefinition> Sound;

    [NotMapped]
    internal List<FanDataDefinition> Curve;

    [NotMapped]
    internal string ErrorName => ExceptionHelper.EscapeEngineeringTerm(Name);

    internal static FanStyle ConvertToFanStyle(string value)
    {
        // Matching is exact and case-sensitive, so "p", " P" or null fall through to the discard
        // arm and throw NotImplementedException.
        return value switch
        {
            "P" => FanStyle.BackwardCurvedPlenum,
            "A" => FanStyle.Axial,
            "F" => FanStyle.ForwardCurvedPlenum,
            _ => throw new NotImplementedException($"'{value}' is an invalid {nameof(FanDefinition.FanStyle)}. Valid values are 'P' (backward-curved plenum), 'A' (axial), or 'F' (forward-curved plenum)")
        };
    }

    public override string ToString() => $"Id: {Id}, Name: {Name} ({FanStyle})";
}
#endregion
