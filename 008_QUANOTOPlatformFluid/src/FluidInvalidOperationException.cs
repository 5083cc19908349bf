/*
 * Fluid exception for operations that are not valid; its message is passed through unchanged.
 */
namespace QUANOTO.Platform.Fluid
{
    internal sealed class FluidInvalidOperationException : FluidException
    {
        internal FluidInvalidOperationException(string message) : base(message) { }
    }
}
