namespace QUANOTO.Platform.Extension;

using System;

/// <summary>
/// Provides extensions and helpers for interacting with and using Guids in the Platform library.
/// </summary>
internal struct ExGuid
{
    /// <summary>
    /// Creates and returns a new Guid formatted as a string suitable for both file and folder names
    /// </summary>
    /// <returns>Guid in "N" format as a string</returns>
    internal static string NewFileNameGuid() => Guid.NewGuid().ToString("N");
}
