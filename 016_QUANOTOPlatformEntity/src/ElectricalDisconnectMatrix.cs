/*
 * Maps a matrix table that gives a disconnect size for a component type and the voltage fields
 * inherited from BaseEntityVoltage. Each row also carries up to two primary and two secondary
 * feature code/value pairs.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class ElectricalDisconnectMatrix : BaseEntityVoltage
{
    internal const string TableName = "ElectricalDisconnectMatrix";

    [StringLength(250)]
    public string Description { get; set; }
    public int DisconnectSize { get; set; }
    [StringLength(50)]
    public ElectricalDisconnectMatrixComponentType ComponentType { get; set; }
    /// <summary>
    /// Codes allow 20 characters and values allow 10. Each code pairs with the value that has the
    /// same tier and number, for example FeatureCodePrimary1 with FeatureValuePrimary1.
    /// </summary>
    [StringLength(20)]
    public string FeatureCodePrimary1 { get; set; }
    [StringLength(10)]
    public string FeatureValuePrimary1 { get; set; }
    [StringLength(20)]
    public string FeatureCodePrimary2 { get; set; }
    [StringLength(10)]
    public string FeatureValuePrimary2 { get; set; }
    [StringLength(20)]
    public string FeatureCodeSecondary1 { get; set; }
    [StringLength(10)]
    public string FeatureValueSecondary1 { get; set; }
    [StringLength(20)]
    public string FeatureCodeSecondary2 { get; set; }
    [StringLength(10)]
    public string FeatureValueSecondary2 { get; set; }
}
#endregion
