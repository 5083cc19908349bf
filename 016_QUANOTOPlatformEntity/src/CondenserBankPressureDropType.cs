/*
 * Maps a lookup table of condenser bank pressure drop types. Each type is keyed by a required code
 * of up to 20 characters and carries four coefficients, B0 to B3, an optional custom equation text
 * and a description.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class CondenserBankPressureDropType
{
    internal const string TableName = "CondenserBankPressureDropType";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    [Required]
    [StringLength(20)]
    public string Code { get; set; }
    public double B0 { get; set; }
    public double B1 { get; set; }
    public double B2 { get; set; }
    public double B3 { get; set; }
    [StringLength(250)]
    public string CustomEquation { get; set; }
    [StringLength(250)]
    public string Description { get; set; }
}
#endregion
