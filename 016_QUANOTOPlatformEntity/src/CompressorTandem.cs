using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Pairs two compressor models under one combined name. All three names are optional.
/// </summary>
[Table(TableName)]
public sealed class CompressorTandem
{
    internal const string TableName = "CompressorTandem";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    //Properties
    [StringLength(100)]
    public string? CombinedModels { get; set; }

    [StringLength(50)]
    public string? Compressor1Model { get; set; }

    [StringLength(50)]
    public string? Compressor2Model { get; set; }

    //Helper Properties
    [NotMapped]
    internal string? ErrorCombinedModels => CombinedModels.EscapeEngineeringTerm();

    [NotMapped]
    internal string? ErrorCompressor1Model => Compressor1Model.EscapeEngineeringTerm();

    [NotMapped]
    internal string? ErrorCompressor2Model => Compressor2Model.EscapeEngineeringTerm();
}
