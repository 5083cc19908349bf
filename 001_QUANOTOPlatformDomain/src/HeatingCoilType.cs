/*
 * Internal heating coil kinds with fixed values: Steam 0, HotWater 1.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum HeatingCoilType
    {
        Steam = 0,
        HotWater = 1,
    }
}
