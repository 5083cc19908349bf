/*
 * Heat exchanger kinds numbered from 1, so the default 0 names none.
 */
namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal enum HeatExchangerType
    {
        MicroChannel = 1,
        FloodedBarrel = 2,
        BrazedPlate = 3,
        ShellAndTube = 4,
    }
}
