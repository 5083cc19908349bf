/*
 * Holds the results of a weight calculation for one unit: shipping and operating weights, centre
 * of gravity, four corner weights, overall and section sizes in inches, per-item details, and
 * debug and error text. Every double starts as NaN, the points start as Point3DC.NaN and the
 * strings start empty, so an unset value can be told apart from zero. HasValidCg and
 * HasValidCornerWeights rely on that distinction. DrawingPackage reads the Actual sizes and the
 * condenser and preheat fields through its own getters, which fall back to NaN.
 */
namespace QUANOTO.Platform.Drawing;

class WeightPackage 
{
    internal DrawingBlocks DrawingBlocks;
    internal double ShippingWeight = double.NaN;
    internal double OperatingWeight = double.NaN;
    internal Point3DC Cg = Point3DC.NaN;
    internal Point3DC CgActual = Point3DC.NaN;
    internal double Corner1Weight = double.NaN;
    internal double Corner2Weight = double.NaN;
    internal double Corner3Weight = double.NaN;
    internal double Corner4Weight = double.NaN;
    internal string DebugString = string.Empty;
    internal string DebugCsv = string.Empty;
    internal string ErrorString = string.Empty;
    internal string FeatureString = string.Empty;
    internal double UnitLength_in = double.NaN;
    internal double UnitWidth_in = double.NaN;
    internal double UnitHeight_in = double.NaN;
    internal double AirTunnelLength_in = double.NaN;
    internal double UnitLengthActual_in = double.NaN;
    internal double UnitWidthActual_in = double.NaN;
    internal double UnitHeightActual_in = double.NaN;
    internal double AirTunnelLengthActual_in = double.NaN;
    internal double OAElectricPreheatLength_in = double.NaN;
    internal double OAElectricPreheatWidth_in = double.NaN;
    internal double CondenserSectionPosition_in = double.NaN;
    internal double CondenserSectionLength_in = double.NaN;
    internal double CondenserSectionWidth_in = double.NaN;
    internal double ExhaustFanSectionLength_in = double.NaN;
    internal List<WeightDetail> WeightDetails = new List<WeightDetail>();
    
    /// <summary>
    /// Tests only Cg, not CgActual, and only for NaN, so infinite coordinates still count as valid.
    /// </summary>
    internal bool HasValidCg()
        =>
            !double.IsNaN(Cg.X) &&
            !double.IsNaN(Cg.Y) &&
            !double.IsNaN(Cg.Z);

    /// <summary>
    /// Each corner must be finite. For example, a Corner3Weight of NaN or positive infinity makes
    /// the result false even when the other three are set.
    /// </summary>
    internal bool HasValidCornerWeights()
        =>
            !double.IsNaN(Corner1Weight) &&
            !double.IsInfinity(Corner1Weight) &&
            !double.IsNaN(Corner2Weight) &&
            !double.IsInfinity(Corner2Weight) &&
            !double.IsNaN(Corner3Weight) &&
            !double.IsInfinity(Corner3Weight) &&
            !double.IsNaN(Corner4Weight) &&
            !double.IsInfinity(Corner4Weight);
}
