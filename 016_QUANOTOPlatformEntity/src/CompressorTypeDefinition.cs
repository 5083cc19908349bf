/*
 * Maps a compressor type row and keeps an enum view of the row's key in step with the numeric Id.
 */
using QUANOTO.Platform.Domain;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class CompressorTypeDefinition
{
    internal const string TableName = "CompressorType";

    #region Fields

    /// <summary>
    /// Id reads -1 until a value is assigned, while Type stays at its enum default.
    /// </summary>
    private int mId = -1;

    #endregion
    
    #region Properties

    [Key]
    [Required]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id
    {
        get => mId;
        set
        {
            mId = value;
            // The cast does no range check, so an Id with no matching member still gives an
            // unnamed enum value.
            Type = (CompressorType)value;
        }
    }

    [Required]
    [StringLength(50)]
    public string CompressorType { get; set; }

    [StringLength(250)]
    public string? Description { get; set; }
    
    /// <summary>
    /// Not stored as a column; it is refilled each time Id is set.
    /// </summary>
    [NotMapped]
    internal CompressorType Type { get; set; }

    #endregion
}
