/*
 * Maps the FanQuantity table. For a fan, a fan motor group and the inherited voltage fields, it
 * records how many fans of a FanScopeEnum type and drive type are used, plus inlet screen and
 * availability flags. Fan and FanMotorGroup are virtual navigation properties that match FanId and
 * FanMotorGroupId.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public class FanQuantity : BaseEntityVoltage
{
    internal const string TableName = "FanQuantity";

    public int FanId { get; set; }
    public int FanMotorGroupId { get; set; }
    public int Quantity { get; set; }
    [Required]
    [StringLength(50)]
    public FanScopeEnum FanType { get; set; }
    [Required]
    [StringLength(50)]
    public FanDriveType DriveType { get; set; }
    public bool HasInletScreen { get; set; }
    public bool IsAvailable { get; set; }

    public virtual FanDefinition Fan { get; set; }
    public virtual FanMotorGroup FanMotorGroup { get; set; }

    /// <summary>
    /// Reads Fan.Name, so it throws when Fan has not been loaded.
    /// </summary>
    public override string ToString() => $"Id: {Id}, FanId: {FanId}, FanName: {Fan.Name}, Quantity: {Quantity}, FanType: {FanType}, DriveType: {DriveType}";
}
#endregion
