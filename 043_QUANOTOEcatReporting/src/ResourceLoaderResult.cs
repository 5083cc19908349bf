/*
 * Result of loading a resource; HasContents is false when Contents is null or empty.
 */
using System;

namespace QUANOTO.Ecat.Reporting
{
    internal class ResourceLoaderResult : ReportingResult
    {
        internal bool HasContents { get => Contents != null && Contents.Length > 0; }
        internal byte[] Contents = Array.Empty<byte>();
    }
}
