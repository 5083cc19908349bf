/*
 * Maps the FanData table, where each row is one performance point for the fan with FanId: airflow
 * in CFM, static pressure and BHP, plus an optional RPM and speed setting.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public class FanDataDefinition
{
    internal const string TableName = "FanData";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// Plain integer with no navigation property; FanDefinition.Curve is the NotMapped list that
    /// holds these rows.
    /// </summary>
    public int FanId { get; set; }
    public double CFM { get; set; }
    public double StaticPressure { get; set; }
    public double BHP { get; set; }
    public double? RPM { get; set; }
    public int? SpeedSetting { get; set; }
}
#endregion
