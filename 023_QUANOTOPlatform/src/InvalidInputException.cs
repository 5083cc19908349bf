/*
 * Sealed exception type that only passes its message to the base.
 */
using System;

namespace QUANOTO.Platform;

internal sealed class InvalidInputException : Exception
{
    internal InvalidInputException(string message) : base(message) { }
}
