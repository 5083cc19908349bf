/*
 * Maps a CompressorTandem row that pairs two compressor model names with a combined model string,
 * all of them optional. The three unmapped Error properties pass the matching string through
 * ExceptionHelper.EscapeEngineeringTerm on every read and are never stored.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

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
    internal string? ErrorCombinedModels => ExceptionHelper.EscapeEngineeringTerm(CombinedModels);

    /// <summary>
    /// Computed on each read from Compressor1Model. Compressor2Model below works the same way.
    /// </summary>
    [NotMapped]
    internal string? ErrorCompressor1Model => ExceptionHelper.EscapeEngineeringTerm(Compressor1Model);

    [NotMapped]
    internal string? ErrorCompressor2Model => ExceptionHelper.EscapeEngineeringTerm(Compressor2Model);
}
