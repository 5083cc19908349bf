/*
 * Maps a table of named numeric constants, where each row pairs a ConstantName enum code with a
 * double value and a description of at most 250 characters.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class Constant
{
    internal const string TableName = "Constant";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    public ConstantName Code { get; set; }
    public double Value { get; set; }
    [StringLength(250)]
    public string Description { get; set; }
}
#endregion
