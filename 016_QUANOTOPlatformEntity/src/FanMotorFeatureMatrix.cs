/*
 * Maps a matrix table linking a motor name and a FanScopeEnum fan type to two required feature
 * code/value pairs, one for motor size and one for motor type. The debugger display shows the Id,
 * the motor name and the fan type.
 */
using QUANOTO.Platform.Domain.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[DebuggerDisplay("Id: {Id}, {MotorName}, {FanType}")]
[Table(TableName)]
public sealed class FanMotorFeatureMatrix : BaseEntity
{
    internal const string TableName = "FanMotorFeatureMatrix";

    [Required]
    [StringLength(50)]
    public string MotorName { get; set; }
    public FanScopeEnum FanType { get; set; }
    [Required]
    [StringLength(20)]
    public string MotorSizeFeatureCode { get; set; }
    [Required]
    [StringLength(10)]
    public string MotorSizeFeatureValue { get; set; }
    [Required]
    [StringLength(20)]
    public string MotorTypeFeatureCode { get; set; }
    [Required]
    [StringLength(10)]
    public string MotorTypeFeatureValue { get; set; }

    /// <summary>
    /// Not mapped, so it stays null until other code assigns a MotorDefinition to it.
    /// </summary>
    [NotMapped]
    internal MotorDefinition Motor;
}
#endregion
