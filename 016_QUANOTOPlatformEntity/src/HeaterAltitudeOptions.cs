/*
 * Maps one row that pairs a feature code with the feature value used at sea level and the one used
 * at altitude, plus optional notes; every column is nullable.
 */
namespace QUANOTO.Platform.Entity;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

[Table(TableName)]
public sealed class HeaterAltitudeOptions : BaseEntity
{
    internal const string TableName = "HeaterAltitudeOptions";

    [StringLength(20)]
    public string? FeatureCode { get; set; }

    [StringLength(10)]
    public string? FeatureValueAtSeaLevel { get; set; }

    [StringLength(10)]
    public string? FeatureValueAtAltitude { get; set; }

    [StringLength(250)]
    public string? Notes { get; set; }
}
