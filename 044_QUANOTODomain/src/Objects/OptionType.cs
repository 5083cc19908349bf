/*
 * Enum visible only inside this assembly, with two states: Some and None.
 */
namespace QUANOTO.Domain.Objects
{
    internal enum OptionType { Some, None }
}
