/*
 * Wraps Parallel.ForEach with an optional job limit and cancellation token, and returns the loop
 * result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace QUANOTO.Ecat.Reporting
{
    internal static class ExParallel
    {
        internal static ParallelLoopResult ForEach<TSource>(IEnumerable<TSource> source, Action<TSource> body, int maxJobs = -1, CancellationToken? cancellationToken = null)
        {
            // The default -1 means no limit; a value of 0 makes ParallelOptions throw
            // ArgumentOutOfRangeException.
            var parallelOpts = new ParallelOptions { MaxDegreeOfParallelism = maxJobs };
            // When the token is cancelled, the loop throws OperationCanceledException.
            if (cancellationToken is CancellationToken token) parallelOpts.CancellationToken = token;
            return Parallel.ForEach(source, parallelOpts, body);
        }
    }
}
