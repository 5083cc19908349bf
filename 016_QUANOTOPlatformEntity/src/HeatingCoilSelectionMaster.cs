/*
 * Maps a heating coil selection row with its model, quantity, application id and notes. It also
 * carries an unmapped HeatExchangerData field that exists only on the in-memory object.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class HeatingCoilSelectionMaster : BaseEntity
  {
    internal const string TableName = "HeatingCoilSelectionMaster";

    private int _applicationId = -1;

    [NotMapped] internal HeatExchangerData Data;

    [Required]
    [StringLength(50)]
    public string Model { get; set; }

    public int Quantity { get; set; }

    [Column("HeaterApplicationTypeId")]
#pragma warning disable CS1591
    public int ApplicationId
    {
      get => _applicationId;
      // Setting the id also casts it to HeaterApplication. C# enum casts do not check range, so an
      // unknown id gives an undefined member. Before any set, the getter returns -1 while
      // Application reads ClearStreamHeat.
      set
      {
        _applicationId = value;
        Application = (HeaterApplication)value;
      }
    }
#pragma warning restore CS1591

    [StringLength(250)]
    public string Notes { get; set; }

    [NotMapped]
    internal HeaterApplication Application { get; private set; } = HeaterApplication.ClearStreamHeat;
  }
}
