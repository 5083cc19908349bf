using System;

namespace QUANOTO.Platform;

/// <summary>
/// Shadows System.InvalidOperationException inside QUANOTO.Platform; catch blocks there bind this
/// type.
/// </summary>
internal sealed class InvalidOperationException : Exception
{
    internal InvalidOperationException(string message) : base(message)
    {
    }
}
