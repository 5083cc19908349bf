using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the UnitBlock database table. </summary>
[Table(TableName)]
public class UnitBlockDefinition : BaseEntity
{
  #region Columns

  /// <summary> Gets or sets the type of the block. </summary>
  [Required] [StringLength(50)] public string BlockType { get; set; }
  /// <summary> Gets or sets the description. </summary>
  [StringLength(250)] public string Description { get; set; }
  #endregion
  /// <summary>
  /// Table name the [Table] attribute maps this entity to.
  /// </summary>
  internal const string TableName = "UnitBlock";
  /// <summary> Gets a reference to the unit block detail. </summary>
  public int UnitBlockDetailId { get; set; }
  /// <summary>
  /// A field that is not mapped, so it is never saved and stays null until code assigns it.
  /// </summary>
  [NotMapped] public UnitBlockLocation UnitBlockLocation;
  /// <summary> Gets a reference to the unit block detail. </summary>
  public virtual UnitBlockDetail UnitBlockDetail { get; set; }
}
