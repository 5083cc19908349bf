/*
 * Lists the controls series, numbered from one, so the default zero names no series.
 */
namespace QUANOTO.UnitControls
{
    public enum ControlsSeries
    {
        Vccx = 1,
        VccxChillers = 2,
        WshpPioneerSilver = 3,
        WshpPioneerGold = 4,
        Stratus = 5,
    }
}
