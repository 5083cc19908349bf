using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
/// <summary>
/// Master data for standes and static drawing objects/files used to generate dra
/// </summary>
[Table(TableName)]
public sealed class DrawingViewMaster : BaseEntityRequiredConditionString
{
    internal const string TableName = "DrawingViewMaster";
    /// <summary>
    /// This backing field lets the setter hold the revision to a single character.
    /// </summary>
    private string drawingRevision;

    /// <summary>
    /// Describe the usage context of this drawing object/method usage
    /// </summary>
    [Required]
    [StringLength(200)]
    public string Description { get; set; }
    /// <summary>
    /// The document used during a the navision process to rever the drawing to the user
    /// </summary>
    [Required]
    [StringLength(50)]
    public string DrawingNumber { get; set; }
    /// <summary>
    /// The document used during a the navision process to rever the drawing to the user
    /// </summary>
    [StringLength(1)]
    public string DrawingRevision
    {
        get { return drawingRevision; }
        // A null, empty or whitespace value is ignored, so the previous revision stays in place. A
        // longer value is cut to its first character, so "BC" is stored as "B" and the 1-character
        // column limit can never be exceeded.
        set
        {
            if (!string.IsNullOrWhiteSpace(value))
                drawingRevision = value[..1];
        }
    }

    /// <summary>
    /// The document used during a the navision process to rever the drawing to the user
    /// </summary>
    [Required]
    [StringLength(200)]
    public string FileName { get; set; }
    /// <summary>
    /// Description of the generated viw files
    /// </summary>
    [Required]
    [StringLength(500)]
    public string TitleBlockDescription { get; set; }
    /// <summary>
    /// Location of the generated file for storing
    /// </summary>
    [Required]
    [StringLength(50)]
    public string StorageLocation { get; set; }
    public bool IsAlphaClass { get; set; }
    public bool HasISOViews { get; set; }

    /// <summary>
    /// ToString returns FileName, so lists and debugger views show the file name.
    /// </summary>
    public override string ToString() => FileName;

}
#endregion
