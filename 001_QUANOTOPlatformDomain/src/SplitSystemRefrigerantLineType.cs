/*
 * Refrigerant line kinds with fixed values, Suction 0 to HotGasBypass 4.
 */
namespace QUANOTO.Platform.Domain
{
    public enum SplitSystemRefrigerantLineType
    {
        Suction = 0,
        Discharge = 1,
        Liquid = 2,
        Reheat = 3,
        HotGasBypass = 4,
    }
}
