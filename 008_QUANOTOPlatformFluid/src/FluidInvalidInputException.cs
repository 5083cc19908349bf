/*
 * Fluid exception for invalid inputs, such as negative flow rates or streams that cannot be mixed.
 */
namespace QUANOTO.Platform.Fluid
{
    internal sealed class FluidInvalidInputException : FluidException
    {
        internal FluidInvalidInputException(string message) : base(message) { }
    }
}
