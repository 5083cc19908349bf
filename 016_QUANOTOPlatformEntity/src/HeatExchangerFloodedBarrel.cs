/*
 * Maps a flooded-barrel heat exchanger row: barrel inside diameter, pass and tube counts, tube
 * length and outer diameter, two ratios, and the exchanger and water weights. Every column is
 * nullable, so a missing value reads as null, and the class computes nothing.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class HeatExchangerFloodedBarrel
  {
    internal const string TableName = "HeatExchangerFloodedBarrel";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [StringLength(50)]
    public string Model { get; set; }

    public double? BarrelInsideDiameter { get; set; }

    public int? NumberOfPasses { get; set; }

    public int? NumberOfTubes { get; set; }

    public double? TubeLength { get; set; }

    public double? TubeOD { get; set; }

    public double? TubeDiameterRatio { get; set; }

    public double? PitchRatio { get; set; }

    public double? WeightHeatExchanger { get; set; }

    public double? WeightWater { get; set; }
  }
}
