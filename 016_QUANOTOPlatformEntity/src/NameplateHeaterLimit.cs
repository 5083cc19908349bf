using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// The safety limit of a heater/heating coil
/// </summary>
[Table(TableName)]
public sealed class NameplateHeaterLimit : BaseEntity
{
    /// <summary>
    /// The heater limit temperatures are stored in degrees Fahrenheit.
    /// </summary>
    internal const string TableName = "NameplateHeaterLimit";

    /// <summary>
    /// First safety limit temperature in degrees Fahrenheit.
    /// </summary>
    public double Limit1Temperature_F{ get; set; }

    /// <summary>
    /// Second safety limit temperature in degrees Fahrenheit.
    /// </summary>
    public double Limit2Temperature_F{ get; set; }
}
