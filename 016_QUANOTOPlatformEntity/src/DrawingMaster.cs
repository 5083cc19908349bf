/*
 * Maps a lookup table of drawing master files, where each row holds one required file name of at
 * most 200 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class DrawingMaster : BaseEntity
{
    internal const string TableName = "DrawingMaster";

    [Required]
    [StringLength(200)]
    public string MasterFileName { get; set; }
}
#endregion
