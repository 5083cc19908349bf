/*
 * Sealed exception type that only passes its message to the base.
 */
using System;

namespace QUANOTO.Platform;

internal sealed class InputOutOfRangeException : Exception
{
    internal InputOutOfRangeException(string message) : base(message) { }
}
