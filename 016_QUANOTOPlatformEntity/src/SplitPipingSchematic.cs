using QUANOTO.Platform.Domain;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the SplitPipingSchematic database table. </summary>
[Table(TableName)] public sealed class SplitPipingSchematic
{
  #region Fields

  /// <summary>
  /// Backing field for Filename; the property setter also derives FileType from the extension.
  /// </summary>
  private string filename;

  #endregion
  #region Constants

  /// <summary>
  /// Table name the [Table] attribute maps this entity to.
  /// </summary>
  internal const string TableName = "SplitPipingSchematic";


  #endregion
  #region Properties

  #region Columns

  /// <summary> Gets or sets the integer key value of this entity. </summary>
  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }
  /// <summary> Gets or sets the description. </summary>
  [Required] [StringLength(250)]
  public string Description { get; set; }
  /// <summary> Gets or sets the file name. </summary>
  [Required] [StringLength(250)]
  public string Filename
  {
    // Returns the stored name as is; FileType only reflects the most recent value that was set.
    get => filename;
    set
    {
      // The name is stored before validation, so a rejected name still remains in the field after
      // the exception, while FileType keeps its earlier value.
      filename = value;
      // A null value makes GetExtension return null, so ToLower throws. Lowercasing means
      // "Plan.DXF" maps to Dxf.
      string extension = Path.GetExtension(value)!.ToLower();
      // A name with no extension, such as "plan", gives an empty extension and is rejected here.
      if (string.IsNullOrWhiteSpace(extension))
      {
        throw new InvalidDataException("Received invalid filename '" + value +
                                       "' (file has no file extension)");
      }

      // Only .dxf, .dwg and .pdf are accepted; any other extension, such as ".png", throws.
      // Loading a row with another extension fails the same way, because the setter also runs when
      // a row is read.
      FileType = extension switch
      {
        ".dxf" => PlatformFileType.Dxf, ".dwg" => PlatformFileType.Dwg, ".pdf" => PlatformFileType.Pdf, _ => throw new NotSupportedException(
                                          "Received invalid file extension '" +
                                          extension +
                                          "'. Valid file extensions are '.dxf', '.dwg', and '.pdf'")
      };
    }
  }
  /// <summary> Gets or sets a value indicating whether the heat pump is enabled. </summary>
  public bool HeatPump { get; set; }
  /// <summary> Gets or sets the MHGR flag. </summary>
  public bool MHGR { get; set; }
  /// <summary> Gets or sets the HGB flag. </summary>
  public bool HGB { get; set; }
  /// <summary> Gets or sets the LAC flag. </summary>
  public bool LAC { get; set; }
  /// <summary> Gets or sets the suction direction. </summary>
  [Required]
  [StringLength(10)]
  public string SuctionDirection { get; set; }
  /// <summary> Gets the type of the file. </summary>
  [NotMapped]
  public PlatformFileType FileType { get; private set; }

  #endregion
  #endregion
}
