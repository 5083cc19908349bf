/*
 * Maps a chilled water model row with a model name, quantity and notes. It also holds an unmapped
 * HeatExchangerData field that exists only on the in-memory object.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class ModelChilledWater : BaseEntity
  {
    internal const string TableName = "ModelChilledWater";

    [NotMapped]
    internal HeatExchangerData Data;

    [StringLength(50)]
    public string Model { get; set; }

    public int Quantity { get; set; }

    [StringLength(250)]
    public string Notes { get; set; }

  }
}
