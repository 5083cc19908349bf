/*
 * Maps two energy recovery lookup tables. EnergyRecoveryBypassOption gives, for one feature code,
 * the feature value to use without bypass and the one to use with bypass, plus notes.
 * EnergyRecoveryDefinition describes a named device through a purge flag and optional angle, a
 * quantity, airflow limits, a motor name and a CalculationEngineType enum.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class EnergyRecoveryBypassOption : BaseEntity
{
    internal const string TableName = "EnergyRecoveryBypassOption";
    
    [StringLength(20)]
    public string FeatureCode { get; set; }
    [StringLength(10)]
    public string FeatureValueWithoutBypass { get; set; }
    [StringLength(10)]
    public string FeatureValueWithBypass { get; set; }
    [StringLength(250)]
    public string Notes { get; set; }

}

[Table(TableName)]
public sealed class EnergyRecoveryDefinition : BaseEntity
{
    /// <summary>
    /// The class maps to the table named EnergyRecovery, not to one named after the class.
    /// </summary>
    internal const string TableName = "EnergyRecovery";

    [StringLength(50)]
    public string Name { get; set; }
    public bool HasPurge { get; set; }
    public double? PurgeAngle_deg { get; set; }
    public int Quantity { get; set; }
    /// <summary>
    /// Column attributes map the _cfm properties to shorter database names such as RatedCFM and
    /// MinCFM, so property names and column names differ.
    /// </summary>
    [Column("RatedCFM")]
    public double? RatedAirflow_cfm { get; set; }
    [Column("MinCFM")]
    public double MinAirflow_cfm { get; set; }
    [Column("MaxCFM")]
    public double MaxAirflow_cfm { get; set; }
    [Column("MaxBypassAirflow")]
    public double MaxBypassAirflow_cfm { get; set; }
    [StringLength(50)]
    public string Motor { get; set; }
    public EnergyRecoveryEngineType CalculationEngineType { get; set; }
}
#endregion
