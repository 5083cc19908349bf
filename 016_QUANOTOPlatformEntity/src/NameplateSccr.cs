using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Nameplate Short Circuit Current
/// Rating worksheet tab found in ProductLibrary.xlsx.
/// </summary>
[Table(TableName)]
public sealed class NameplateSccr : BaseEntity
{
    /// <summary>
    /// The table name uses the uppercase SCCR spelling.
    /// </summary>
    internal const string TableName = "NameplateSCCR";

    /// <summary>
    /// The unit's required Short-circuit Current Rating variance.
    /// </summary>
    [Required]
    [StringLength(250)]
    public string Description { get; set; } = null!;

    /// <summary>
    /// The unit's required Short-circuit Current Rating (kA).
    /// </summary>
    public int SCCR_kA { get; set; }
    /// <summary>
    /// The unit's required Short-circuit Current Rating's voltage (V) max.
    /// </summary>
    public int SCCR_Vmax { get; set; }
}
