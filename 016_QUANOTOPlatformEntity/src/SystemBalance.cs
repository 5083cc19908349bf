using QUANOTO.Platform.Domain;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the SystemBalance database table. </summary>
[Table(TableName)]
public class SystemBalance
{
  /// <summary>
  /// Table name the [Table] attribute maps this entity to.
  /// </summary>
  internal const string TableName = "SystemBalance";
  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }
  [StringLength(250)] public string Description { get; set; }

  /// <summary>
  /// Cooling is required; heating and both injection modes are optional keys that are null when the
  /// system lacks that mode.
  /// </summary>
  public int CoolingId { get; set; }
  public int? HeatingId { get; set; }
  public int? VaporInjectionId { get; set; }
  public int? WetInjectionId { get; set; }

  // Navigation properties
  public virtual SystemBalanceMode Cooling { get; set; }
  public virtual SystemBalanceMode Heating { get; set; }
  public virtual SystemBalanceMode VaporInjection { get; set; }
  public virtual SystemBalanceMode WetInjection { get; set; }

  /// <summary>
  /// A field that is not mapped, so it is never saved or loaded and must be set after each load.
  /// </summary>
  [NotMapped]
  internal RefrigerationSystemId SystemId; //Doesn't actually map the enum to the Database, we need a foreign key for that, but in the Coil we need it to be accessible by this enum
}
