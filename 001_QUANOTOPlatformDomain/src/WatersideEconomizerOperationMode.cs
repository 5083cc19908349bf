/*
 * Operating modes of a waterside economizer, numbered by position from Independent (0) to
 * DebugMode (9).
 */
namespace QUANOTO.Platform.Domain
{
    public enum WatersideEconomizerOperationMode
    {
        Independent,
        Supplemental,
        Constant,
        BeforeCoolingCoil,
        AfterHeatingCoil,
        Economizing,
        FullEconomizer,
        Mechanical,
        StandardThroughEconomizer,
        DebugMode,
    }
}
