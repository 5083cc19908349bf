/*
 * Maps a table that pairs a fan, its quantity, FanScopeEnum type, drive type and inherited voltage
 * fields with a motor name, inlet screen and full-width flags, and one feature code/value pair.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public class FanQuantityCombinedFeature : BaseEntityVoltage
{
    internal const string TableName = "FanQuantityCombinedFeature";

    [StringLength(100)]
    public string Notes { get; set; }
    public int FanId { get; set; }
    [StringLength(50)]
    public string MotorName { get; set; }
    public int Quantity { get; set; }
    public FanScopeEnum FanType { get; set; }
    public FanDriveType DriveType { get; set; }
    public bool HasInletScreen { get; set; }
    public bool IsFullWidthFan { get; set; }
    /// <summary>
    /// Limited to three characters for the code and one for the value, tighter than the 20 and 10
    /// that FanMotorFeatureMatrix allows.
    /// </summary>
    [StringLength(3)]
    public string FeatureCode { get; set; }
    [StringLength(1)]
    public string FeatureValue { get; set; }
    public bool IsAvailable { get; set; }

    public virtual FanDefinition Fan { get; set; }

    /// <summary>
    /// Not mapped, so it stays null until other code assigns it; ToString shows MotorName instead.
    /// </summary>
    [NotMapped]
    internal MotorDefinition Motor { get; set; }

    public override string ToString() => $"Id: {Id}, FanId: {FanId}, Type: {FanType}, Quantity: {Quantity}, Motor: {MotorName}, {FeatureCode}={FeatureValue}";
}
#endregion
