/*
 * Maps a CompressorInjectionModels row with a store-generated key and five model-name strings of
 * up to 50 characters each, every one of which may be null, since none is marked Required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class CompressorInjectionModels
{
    internal const string TableName = "CompressorInjectionModels";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [StringLength(50)]
    public string? CombinedModel { get; set; }
    [StringLength(50)]
    public string? Cooling { get; set; }
    [StringLength(50)]
    public string? HeatingInjectionOff { get; set; }
    [StringLength(50)]
    public string? HeatingInjectionOn { get; set; }
    [StringLength(50)]
    public string? WetAndVaporInjectionModels { get; set; }
}
