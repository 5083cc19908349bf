/*
 * Maps one direct-fired heater model: fuel type, maximum input capacity in MBH, burner length,
 * target pressure drop, allowed temperature-rise range and maximum profile height, with the unit
 * given by each name's suffix.
 */
namespace QUANOTO.Platform.Entity;

using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table(TableName)]
public sealed class HeaterDirectFireDefinition
{
    internal const string TableName = "HeaterDirectFire";

    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Required, StringLength(50)]
    public string Model { get; set; } = null!;

    public HeaterFuelType Fuel { get; set; }

    public double MaxCapacityInput_MBH { get; set; }

    public double BurnerLength_ft { get; set; }

    public double PressureDropTarget_inwg { get; set; }

    public double MinTempRise_dF { get; set; }

    public double MaxTempRise_dF { get; set; }

    public double MaxProfileHeight_in { get; set; }
}
