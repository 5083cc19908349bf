using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the UnitBlockLocation database table. </summary>
[Table(TableName)] public sealed class UnitBlockLocation : BaseEntity
{
  /// <summary>
  /// Uses new to hide the inherited TableName. BlockType is a string column with no database
  /// foreign key to UnitBlockDefinition, which is not mapped to this entity.
  /// </summary>
  internal new const string TableName = "UnitBlockLocation";


  #region Columns

  /// <summary> Gets or sets the type of the block. </summary>
  [Required] [StringLength(50)] public string BlockType { get; set; }
  /// <summary> Gets or sets the block location. </summary>
  public int Location { get; set; }
  /// <summary> Gets or sets a value indicating whether this is a shipping split. </summary>
  public bool IsShippingSplit { get; set; }
  /// <summary> Gets or sets a value indicating whether this is a final filter. </summary>
  public bool IsFinalFilter { get; set; }
  /// <summary> Gets or sets a value indicating whether this is a main filter. </summary>
  public bool IsMainFilter { get; set; }
  /// <summary> Gets or sets a value indicating whether this is SA perforated liner. </summary>
  public bool IsSaPerfLiner { get; set; }
  /// <summary> Gets or sets a value indicating whether this is RA perforated liner. </summary>
  public bool IsRaPerfLiner { get; set; }
  /// <summary> Gets or sets a value indicating whether this is a preheat. </summary>
  public bool IsPreheat { get; set; }
  /// <summary> Gets or sets a value indicating whether this unit block has an auxillary component. </summary>
  public bool IsAuxBlock { get; set; }
  #endregion
}
