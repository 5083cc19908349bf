namespace QUANOTO.Platform.Entity;

/// <summary>
/// Tube geometry of the fin-and-tube coil patterns, by the pattern code stored with each coil:
/// tube outside diameter, row pitch, fin-pattern factor and face pitch (the hairpin bend's
/// outside diameter), and the tube count a fin height holds.
/// </summary>
internal static class HeatExchangerCoil
{
    internal static void GetQuanotoCoilTubeSpacingValues(string coilPatternCode, out double tubeOD_in, out double rowPitch_in, out FinAndTubeCoilFinPatternFactor coilPatternFactor, out double facePitch_in)
    {
        // A value a pattern does not define stays NaN (or Undefined) rather than a plausible zero.
        (tubeOD_in, rowPitch_in, coilPatternFactor, facePitch_in) = coilPatternCode switch
        {
            "6" => (0.331, 0.625, FinAndTubeCoilFinPatternFactor.Copper, 1.00),
            "3" => (0.375, 0.866, FinAndTubeCoilFinPatternFactor.Copper, 1.00),
            "P" => (0.520, 1.0825, FinAndTubeCoilFinPatternFactor.Undefined, 1.25),
            "5" => (0.645, 1.299, FinAndTubeCoilFinPatternFactor.Steel, 1.50),
            "1" => (1.000, 1.5, FinAndTubeCoilFinPatternFactor.Stainless, double.NaN),
            "7" => (7.0 / 25.4, 0.472, FinAndTubeCoilFinPatternFactor.Copper, 0.827),
            _ => throw new NotImplementedException($"Tube size not found for coil pattern '{coilPatternCode}'"),
        };
    }

    /// <summary>
    /// Tubes in one row: the fin height over the face pitch, to the nearest tube.
    /// </summary>
    internal static int FinHeightToTubesHigh(string coilPatternCode, double finHeight_in)
    {
        GetQuanotoCoilTubeSpacingValues(coilPatternCode, out _, out _, out _, out double facePitch_in);
        return (int)Math.Round(finHeight_in / facePitch_in);
    }
}
