/*
 * Maps one fin-and-tube coil row and derives the coil's internal tube volume from its stored
 * geometry. CalculateInternalVolumes needs the pattern code, wall thickness, rows deep, fin height
 * and fin length to be loaded. It asks HeatExchangerCoil for tube diameter, bend size and tubes
 * per row. It then builds straight-tube cylinders and half-torus bends with PlaneGeometry. The
 * coil total goes to VolumeInternal_in3, and the per-circuit totals go to VolumesPerCircuit_in3,
 * keyed by refrigeration system id.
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
  public sealed class HeatExchangerFinTubeCoil
  {
    internal const string TableName = "HeatExchangerFinTubeCoil";

    [NotMapped] internal FinAndTubeCircuitPattern CircuitPattern;
    [NotMapped] internal double VolumeInternal_in3 { get; set; }

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [StringLength(50)]
    public string Model { get; set; }

    [StringLength(2)]
    public string HeatExchangerApplicationType { get; set; }

    [StringLength(50)]
    public string LongviewPartNumber { get; set; }

    public double FinHeight { get; set; }

    public double FinLength { get; set; }

    public double? FinThickness { get; set; }

    public double? FinsPerInch { get; set; }

    [StringLength(1)]
    public string FinTreatment { get; set; }

    [StringLength(1)]
    public string FinMaterial { get; set; }

    /// <summary>
    /// Although the property has a different name, it maps to the TubeOD column. This one-character
    /// code is what HeatExchangerCoil uses to look up tube size, bend size and tubes per fin
    /// height.
    /// </summary>
    [Column("TubeOD")]
    [StringLength(1)]
    public string CoilPatternCode { get; set; }

    [StringLength(1)]
    public string Rifled { get; set; }

    [Column("WallThk")]
    public double? TubeWallThickness { get; set; }

    public double? Circuit { get; set; }
    public double? Circuit1 { get; set; }
    public double? Circuit2 { get; set; }
    public double? Circuit3 { get; set; }
    public double? Circuit4 { get; set; }

    public double? RowsDeep { get; set; }

    [StringLength(2)]
    public string Split { get; set; }

    public double? Feed1 { get; set; }
    public double? Feed2 { get; set; }
    public double? Feed3 { get; set; }
    public double? Feed4 { get; set; }

    public double? Connection { get; set; }

    public double? Header { get; set; }

    /// <summary>
    /// Per refrigeration circuit volumes, in cubic inches.
    /// </summary>
    [NotMapped] internal Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>
      VolumesPerCircuit_in3 { get; set; } = [];

    internal void CalculateInternalVolumes()
    {
      // Straight runs count nRows × nTubes tubes. When nRows > 1, the bends add (nRows − 2) ×
      // nTubes half-tori; otherwise they add nTubes / 2. For 10 tubes: 3 rows gives 30 straight
      // tubes and 10 bends, 2 rows gives 20 straight tubes and no bends, and 1 row gives 10
      // straight tubes and 5 bends.
      double CalculateTubesVolume(int nRows, int nTubes, double volumeTube_in3, double volumeHairPin_in3) =>
        volumeTube_in3 * nRows * nTubes + (nRows > 1
                                            ?  volumeHairPin_in3 * (nRows - 2) * nTubes
                                            :  volumeHairPin_in3 * nTubes / 2
                                          );
      // NaN is what VolumeInternal_in3 receives when the pattern code, wall thickness or rows deep
      // is missing.
      double vol = double.NaN;

      int nRows;

      if (!string.IsNullOrWhiteSpace(CoilPatternCode) && TubeWallThickness.HasValue && RowsDeep.HasValue)
      {
        double tubeOD_in,
               tubeId_in,
               hairPinRadiusOD_in;

        nRows = (int)RowsDeep.Value;

        FinAndTubeCoilFinPatternFactor finPatternFactor;

        HeatExchangerCoil.GetQuanotoCoilTubeSpacingValues(CoilPatternCode, out tubeOD_in, out _, out finPatternFactor, out hairPinRadiusOD_in);

        double tubeTwiceWallThickness = TubeWallThickness.Value * 2;

        // The inside diameter is the outer diameter minus two walls. For example, 0.375 − 2 ×
        // 0.0125 = 0.35, so both the cylinder and the bend use a 0.175 radius.
        double tubeID = tubeOD_in - tubeTwiceWallThickness;

        double volumeTubeStraight = PlaneGeometry.CalculateVolumeCylinder(tubeID / 2, FinLength);
        // tubeId_in holds half of the looked-up hairPinRadiusOD_in and is passed as the second
        // torus argument. The torus volume is halved, so each bend counts as half a torus.
        tubeId_in = hairPinRadiusOD_in / 2;

        // Torus = donut
        double volumeTubeBent = PlaneGeometry.CalculateVolumeTorus(tubeID / 2, tubeId_in) / 2;

        int tubesHigh = HeatExchangerCoil.FinHeightToTubesHigh(CoilPatternCode, FinHeight);

        vol = CalculateTubesVolume(nRows, tubesHigh, volumeTubeStraight, volumeTubeBent);

        #region per circuit volumes

        // The dictionary is cleared only inside this branch, so when the guard fails it keeps the
        // entries from an earlier call.
        VolumesPerCircuit_in3.Clear();

        // A fractional count such as 0.5 passes this test but truncates to 0, so the inner check
        // skips it and the circuit gets no entry.
        if (Circuit1 is not null and > 0)
        {
          int nTubes = (int)Circuit1.Value;
          
          if(nTubes > 0)
          {
            double volume = CalculateTubesVolume(nRows, nTubes, volumeTubeStraight, volumeTubeBent);
            VolumesPerCircuit_in3[RefrigerationSystemId.Circuit1] = new RefrigerationCircuitVolume(RefrigerationSystemId.Circuit1, volume);
          }
        }
        if (Circuit2 is not null and > 0)
        {
          int nTubes = (int)Circuit2.Value;

          if (nTubes > 0)
          {
            double volume = CalculateTubesVolume(nRows, nTubes, volumeTubeStraight, volumeTubeBent);
            VolumesPerCircuit_in3[RefrigerationSystemId.Circuit2] = new RefrigerationCircuitVolume(RefrigerationSystemId.Circuit2, volume);
          }
        }
        if (Circuit3 is not null and > 0)
        {
          int nTubes = (int)Circuit3.Value;

          if (nTubes > 0)
          {
            double volume = CalculateTubesVolume(nRows, nTubes, volumeTubeStraight, volumeTubeBent);
            VolumesPerCircuit_in3[RefrigerationSystemId.Circuit3] = new RefrigerationCircuitVolume(RefrigerationSystemId.Circuit3, volume);
          }
        }
        if (Circuit4 is not null and > 0)
        {
          int nTubes = (int)Circuit4.Value;

          if (nTubes > 0)
          {
            double volume = CalculateTubesVolume(nRows, nTubes, volumeTubeStraight, volumeTubeBent);
            VolumesPerCircuit_in3[RefrigerationSystemId.Circuit4] = new RefrigerationCircuitVolume(RefrigerationSystemId.Circuit4, volume);
          }
        }

        #endregion
      }

      VolumeInternal_in3 = vol;
    }

    public override string ToString() => Model;
  }
}
