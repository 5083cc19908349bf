/*
 * Loops of a piping package; SourceHead aliases Primary and CoolantLoop aliases Secondary.
 */
namespace QUANOTO.Platform.Domain
{
    public enum PipingPackageLoopType
    {
        Primary,
        Secondary,
        SourceHead = Primary,
        CoolantLoop = Secondary,
    }
}
