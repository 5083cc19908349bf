/*
 * Maps the RefrigerationChargeCircuits table as a BaseEntityVoltage row that holds a nullable
 * refrigerant charge and a nullable oil charge in ounces for each of circuits 1 to 8.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the RefrigerationChargeCircuits database table. </summary>
[Table(TableName)]
public sealed class RefrigerationChargeCircuits : BaseEntityVoltage
{
  /// <summary>
  /// new hides the TableName inherited from BaseEntityVoltage, so the Table attribute here uses
  /// this class's value.
  /// </summary>
  internal new const string TableName = "RefrigerationChargeCircuits";

  [StringLength(250)] public string Description { get; set; }

  public double? ChargeC1_oz { get; set; }

  public double? ChargeC2_oz { get; set; }

  public double? ChargeC3_oz { get; set; }

  public double? ChargeC4_oz { get; set; }

  public double? ChargeC5_oz { get; set; }

  public double? ChargeC6_oz { get; set; }

  public double? ChargeC7_oz { get; set; }

  public double? ChargeC8_oz { get; set; }

  /// <summary>
  /// AdjustmentFactor is the only non-nullable number here, so it reads 0 when the column gives no
  /// other value.
  /// </summary>
  public double AdjustmentFactor { get; set; }

  [StringLength(10)] public string OilType { get; set; }

  public double? OilChargeC1_oz { get; set; }

  public double? OilChargeC2_oz { get; set; }

  public double? OilChargeC3_oz { get; set; }

  public double? OilChargeC4_oz { get; set; }

  public double? OilChargeC5_oz { get; set; }

  public double? OilChargeC6_oz { get; set; }

  public double? OilChargeC7_oz { get; set; }

  public double? OilChargeC8_oz { get; set; }

  /// <summary>
  /// This value is not stored, and nothing in this class assigns it.
  /// </summary>
  [NotMapped] public double LargestCharge_oz { get; set; }
}
