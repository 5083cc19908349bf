/*
 * Defines an exception type that the fluid-specific exceptions below derive from.
 */
namespace QUANOTO.Platform.Fluid
{
    internal class FluidException : System.Exception
    {
        protected FluidException(string message) : base(message) { }
    }
}
