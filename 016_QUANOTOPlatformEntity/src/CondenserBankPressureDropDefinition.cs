/*
 * Maps a CondenserBankPressureDrop row that adds an optional area and description to BaseEntity
 * and links to exactly one CondenserBankPressureDropType through the non-nullable
 * CondenserBankPressureDropTypeId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class CondenserBankPressureDropDefinition : BaseEntity
{
    internal const string TableName = "CondenserBankPressureDrop";

    public int CondenserBankPressureDropTypeId { get; set; }
    public double? Area { get; set; }
    [StringLength(250)]
    public string? Description { get; set; }

    /// <summary>
    /// Typed non-nullable but set to null!, so the navigation stays null until the related type is
    /// loaded or assigned.
    /// </summary>
    public virtual CondenserBankPressureDropType CondenserBankPressureDropType { get; set; } = null!;
}
