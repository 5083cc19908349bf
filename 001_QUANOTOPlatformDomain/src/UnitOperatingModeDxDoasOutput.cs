/*
 * Holds DxDoas mode results, with each field starting as NaN so uncomputed values stay
 * distinguishable from zero.
 */
namespace QUANOTO.Platform.Domain;

internal class UnitOperatingModeDxDoasOutput
{
    /// <summary>
    /// MRC simply returns MRC_681; MRC_682 and MRC_683 are not reflected here, and MRC is NaN until
    /// MRC_681 is set.
    /// </summary>
    internal double MRC => this.MRC_681;

    internal double MRE_681 = double.NaN;
    internal double MRE70_681 = double.NaN;

    internal double MRE_682 = double.NaN;
    internal double MRE70_682 = double.NaN;

    internal double MRE_683 = double.NaN;
    internal double MRE70_683 = double.NaN;

    internal double MRC_681 = double.NaN;
    internal double MRC_682 = double.NaN;
    internal double MRC_683 = double.NaN;

    internal double Qsa = double.NaN;
    internal double Woa = double.NaN;
    internal double Wsa = double.NaN;
    internal double Wra = double.NaN;
    internal double Wsv = double.NaN;
    internal double EATRdoas = double.NaN;

    internal double MRM = double.NaN;

    internal double Pt = double.NaN;
    internal double Pe = double.NaN;
    internal double Wcoolpenalty = double.NaN;
    internal double Wheatpenalty = double.NaN;
    internal double SupplyAirDewPoint = double.NaN;
}
