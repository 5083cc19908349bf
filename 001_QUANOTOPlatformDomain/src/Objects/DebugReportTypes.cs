/*
 * Bit flags choosing debug reports; UnitPerformance | Sound gives 3.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    [Flags]
    public enum DebugReportTypes
    {
        None            = 0,
        UnitPerformance = 1 << 0,
        Sound           = 1 << 1,
    }
}
