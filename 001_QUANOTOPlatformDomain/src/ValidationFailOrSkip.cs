/*
 * Internal outcome choice for a validation: Fail (0) or Skip (1).
 */
namespace QUANOTO.Platform.Domain
{
    internal enum ValidationFailOrSkip
    {
        Fail,
        Skip,
    }
}
