using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the UnitBlockLayerMatrix database table. </summary>
[Table(TableName)] public sealed class UnitBlockLayerMatrix : BaseEntity
{
  /// <summary>
  /// Uses new to hide the inherited TableName, so the attribute maps this class to its own table.
  /// </summary>
  internal new const string TableName = "UnitBlockLayerMatrix";


  #region Columns

  /// <summary> Gets or sets the name of the layer. </summary>
  [StringLength(50)]
  public string LayerName { get; set; }
  #endregion
}
