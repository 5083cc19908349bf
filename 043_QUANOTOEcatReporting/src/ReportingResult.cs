/*
 * Base result carrying an optional exception; HasException tells whether one was set.
 */
using System;

namespace QUANOTO.Ecat.Reporting
{
    public class ReportingResult(Exception? ex = null)
    {
        public Exception? Exception { get; internal set; } = ex;
        public bool HasException { get => Exception != null; }
    }
}
