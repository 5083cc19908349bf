/*
 * Gathers what a drawing run needs for one unit: feature strings for the unit and its condensing
 * unit, weight packages, auxiliary text, requested dimension flags and the resulting drawings. The
 * size getters read from Weights and fall back to NaN when Weights is null, and DrawingBlocks
 * yields null in that case. The two remove methods filter Drawings in place by IsPdf, and
 * WriteDrawings saves each drawing through DrawingFile.Write.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Drawing.Enum;

namespace QUANOTO.Platform.Drawing.Model;

public class DrawingPackage
{
    public FeatureString FeatureString { get; set; }
    public FeatureString FeatureStringCondensingUnit { get; set; }
    /// <summary>
    /// These getters read the Actual sizes from Weights, not the plain UnitLength_in-style fields.
    /// </summary>
    internal double AirTunnelLength_in { get => Weights?.AirTunnelLengthActual_in ?? double.NaN; }
    internal double UnitLength { get => Weights?.UnitLengthActual_in ?? double.NaN; }
    internal double UnitHeight { get => Weights?.UnitHeightActual_in ?? double.NaN; }
    internal double UnitWidth { get => Weights?.UnitWidthActual_in ?? double.NaN; }
    internal double OAElectricPreheatLength_in { get => Weights?.OAElectricPreheatLength_in ?? double.NaN; }
    internal double CondenserSectionPosition_in { get => Weights?.CondenserSectionPosition_in ?? double.NaN; }
    internal double CondenserSectionLength_in { get => Weights?.CondenserSectionLength_in ?? double.NaN; }
    internal double CondenserSectionWidth_in { get => Weights?.CondenserSectionWidth_in ?? double.NaN; }
    internal WeightPackage Weights { get; set; }
    internal WeightPackage WeightsCondensingUnit { get; set; }
    internal DrawingBlocks DrawingBlocks { get => Weights?.DrawingBlocks; }
    internal AuxInfo AuxInfo { get; set; }
    internal DimensionTypes DimensionTypes { get; set; }
    public DrawingFiles Drawings { get; set; } = new();
    public bool HasDrawings { get => Drawings.Count > 0; }

    internal void RemovePdfDrawings()
    {
        // Walking backward keeps the indices valid while RemoveAt shifts later items down. For
        // example, with three files, removing index 2 and then 1 never skips index 0.
        for (int i = Drawings.Count - 1; i >= 0; i--)
        {
            if (Drawings[i].IsPdf)
                Drawings.RemoveAt(i);
        }
    }

    internal void RemoveNonPdfDrawings()
    {
        for (int i = Drawings.Count - 1; i >= 0; i--)
        {
            if (!Drawings[i].IsPdf)
                Drawings.RemoveAt(i);
        }
    }

    internal void WriteDrawings()
    {
        foreach (var item in Drawings)
            item.Write();
    }
}
