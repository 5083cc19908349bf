/*
 * Adds report bytes, empty by default; HasContents is false for null or empty arrays.
 */
using System;

namespace QUANOTO.Ecat.Reporting
{
    public class ReportingRequestResult : ReportingResult
    {
        public bool HasContents { get => Contents != null && Contents.Length > 0; }
        public byte[] Contents { get; internal set; } = Array.Empty<byte>();
    }
}
