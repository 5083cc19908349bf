/*
 * Maps a microchannel heat exchanger row and derives its internal volume from the channel, tube
 * and header geometry. CalculateInternalVolume must run after the mapped columns are loaded. It
 * overwrites the unmapped VolumeInternal_in3 with the channel volume plus the header volume.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class HeatExchangerMicrochannelDefinition
  {
    internal const string TableName = "HeatExchangerMicrochannel";

    [NotMapped] internal double VolumeInternal_in3 { get; set; }

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [StringLength(50)]
    public string Model { get; set; }

    [StringLength(50)]
    public string PartNumber { get; set; }

    [StringLength(2)]
    public string HeatExchangerApplicationType { get; set; }

    public double ChannelWidth { get; set; }

    public double ChannelHeight { get; set; }

    public int ChannelsPerTube { get; set; }

    public int TubesPass1 { get; set; }
    public int TubesPass2 { get; set; }
    public int TubesPass3 { get; set; }
    public int TubesPass4 { get; set; }

    public double TubeWidth { get; set; }

    public double TubeLength { get; set; }

    public double TubeHeight { get; set; }

    public double FinsPerInch { get; set; }

    public double FinHeight { get; set; }

    public double FinThickness { get; set; }

    public double LouverAngle { get; set; }

    public double LouverPitch { get; set; }

    public double LouverHeight { get; set; }

    [Column("HeaderDiameter")]
    public double? HeaderOuterDiameter_in { get; set; }

    [Column("HeaderHeight")]
    public double? HeaderHeight_in { get; set; }

    internal void CalculateInternalVolume()
    {
      // The tube count is the sum of all four pass columns, so a pass stored as zero adds nothing.
      int nTubes = TubesPass1 + TubesPass2 + TubesPass3 + TubesPass4;

      // Each channel is a ChannelWidth × ChannelHeight × TubeLength box. For example, 0.03 × 0.04
      // × 20 = 0.024; times 20 channels and 50 tubes, that gives 24.
      double microchVol = PlaneGeometry.CalculateVolumeRectangularCuboid(ChannelWidth, ChannelHeight, TubeLength)
                          * ChannelsPerTube
                          * nTubes;

      double vol = 0;

      // Header volume is added only when both the header diameter and the header height are
      // present; otherwise it stays 0. The radius is the outer diameter minus a fixed offset, then
      // halved, and the cylinder volume is multiplied by two.
      if (HeaderOuterDiameter_in != null && HeaderHeight_in != null)
        vol = PlaneGeometry
              .CalculateVolumeCylinder((HeaderOuterDiameter_in.GetValueOrDefault() - 0.23622047244094488) / 2,
                                       HeaderHeight_in.GetValueOrDefault())
              * 2;

      VolumeInternal_in3 = microchVol + vol;
    }

    public override string ToString() => Model;
  }
}
