/*
 * Internal kinds of piping component, numbered by position from Adapter at 0.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum PipingComponentType
    {
        Adapter,
        AirSeparator,
        Diffuser,
        Pipe,
        Strainer,
        Valve,
    }
}
