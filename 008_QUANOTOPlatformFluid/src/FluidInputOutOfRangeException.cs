/*
 * Fluid exception for inputs outside an accepted range; its message is passed through unchanged.
 */
namespace QUANOTO.Platform.Fluid
{
    internal sealed class FluidInputOutOfRangeException : FluidException
    {
        internal FluidInputOutOfRangeException(string message) : base(message) { }
    }
}
