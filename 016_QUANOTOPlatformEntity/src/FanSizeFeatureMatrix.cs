using QUANOTO.Platform.Domain.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
/// <summary>
/// Maps a fan and fan type to the feature code and value that select it, and marks whether the fan
/// is full width.
/// </summary>
[DebuggerDisplay("Id: {Id}, FanId: {FanId}, FanType: {FanType}, {FeatureCode}: {FeatureValue}")]
[Table(TableName)]
public sealed class FanSizeFeatureMatrix : BaseEntity
{
    internal const string TableName = "FanSizeFeatureMatrix";

    public int FanId { get; set; }
    public FanScopeEnum FanType { get; set; } // we may use an int, if there is a new fan type, we need update fan matrix and fan domain code and here
    [Required]
    [StringLength(10)]
    public string FeatureCode { get; set; }
    [Required]
    [StringLength(10)]
    public string FeatureValue { get; set; }
    public bool IsFullWidthFan { get; set; }
}
#endregion
