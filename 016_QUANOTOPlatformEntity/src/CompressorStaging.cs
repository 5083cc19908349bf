/*
 * Maps a CompressorStaging row that holds an optional description and an optional staging order
 * string, each capped at 250 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class CompressorStaging
{
    internal const string TableName = "CompressorStaging";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [StringLength(250)]
    public string? Description { get; set; }

    [StringLength(250)]
    public string? StagingOrder { get; set; }
}
