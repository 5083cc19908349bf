/*
 * Holds COP calculation results; the constructor sets every field to NaN, so any value left
 * uncomputed reads as NaN, not zero.
 */
namespace QUANOTO.Platform.Domain;

internal class UnitOperatingModeCOPOutput
{
    internal double qhp;
    internal double Qsa;
    internal double Wsa;
    internal double Pt;
    internal double Pe;
    internal double Wheatpenalty;
    internal double COP;

    internal UnitOperatingModeCOPOutput()
    {
        this.qhp = double.NaN;
        this.Qsa = double.NaN;
        this.Wsa = double.NaN;
        this.Pt = double.NaN;
        this.Pe = double.NaN;
        this.Wheatpenalty = double.NaN;
        this.COP = double.NaN;
    }
}
