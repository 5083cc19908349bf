/*
 * Maps a CompressorSpeed row that refers to a cooling CompressorSpeedMode through the required
 * CoolingId and to a heating mode through the nullable HeatingId, with navigation properties for
 * both.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class CompressorSpeed
{
    internal const string TableName = "CompressorSpeed";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Required]
    [StringLength(250)]
    public required string Description { get; set; }

    /// <summary>
    /// A plain field with NotMapped, so it is never stored.
    /// </summary>
    [NotMapped]
    internal RefrigerationSystemId SystemId;

    public int CoolingId { get; set; }
    /// <summary>
    /// HeatingId is nullable, yet Heating is typed non-nullable and set to null!, so Heating can be
    /// null at run time when no heating mode is linked.
    /// </summary>
    public int? HeatingId { get; set; }

    public virtual CompressorSpeedMode Cooling { get; set; } = null!;
    public virtual CompressorSpeedMode Heating { get; set; } = null!;
}
