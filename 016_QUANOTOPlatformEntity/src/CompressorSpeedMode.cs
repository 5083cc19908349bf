/*
 * Maps a CompressorSpeedMode row whose Points column holds serialized text. Each time PointsString
 * is assigned, its setter deserializes that text into the unmapped Points list, so Points always
 * matches the last text set.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class CompressorSpeedMode
{
    internal const string TableName = "CompressorSpeedMode";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    // Properties
    [Required]
    [StringLength(250)]
    public required string Description { get; set; }
    public UnitOperationMode OperatingMode { get; set; }
    /// <summary>
    /// Both temperatures are nullable, so a mode may have either, both or neither.
    /// </summary>
    public double? TemperatureVaporOn_F { get; set; }
    public double? TemperatureWetOn_F { get; set; }

    [Required]
    [StringLength(10)]
    public required string ModulationUnits { get; set; }

    [Required]
    [StringLength(1000)]
    [Column("Points")] // Force entity framework to this instead of PointsString (seems to be a priority issue)
    public string PointsString
    {
        get => field;
        set
        {
            field = value;
            // Deserializes on every set, so Points tracks the text. If the setter never runs,
            // Points stays null.
            Points = Static.Deserialize<List<Point2D>>(value);
        }
    }

    // Interface
    internal List<Point2D>? Points;
}
