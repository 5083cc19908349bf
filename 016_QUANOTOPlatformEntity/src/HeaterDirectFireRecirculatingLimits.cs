/*
 * Maps one row holding a maximum temperature rise and two coefficients, C0 and C1, for
 * recirculating direct-fired heaters.
 */
namespace QUANOTO.Platform.Entity;

using System.ComponentModel.DataAnnotations.Schema;

[Table(TableName)]
public sealed class HeaterDirectFireRecirculatingLimits : BaseEntity
{
    internal const string TableName = "HeaterDirectFireRecirculatingLimits";

    public double MaxTempRise { get; set; }

    public double C0 { get; set; }

    public double C1 { get; set; }
}
