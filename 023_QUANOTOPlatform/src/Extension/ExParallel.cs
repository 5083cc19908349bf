namespace QUANOTO.Platform.Extension;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Provides extensions and helpers for interacting with and using the Parallel library in the Platform library.
/// </summary>
internal static class ExParallel
{
    /// <summary>
    /// Null cancellationToken leaves options.CancellationToken at None; cancelling makes
    /// Parallel.ForEach throw OperationCanceledException.
    /// </summary>
    internal static ParallelLoopResult ForEach<TSource>(IEnumerable<TSource> source, Action<TSource> body, int maxJobs = -1, CancellationToken? cancellationToken = default)
    {
        // -1 means unbounded; zero or below -1 makes this setter throw.
        ParallelOptions options = new() { MaxDegreeOfParallelism = maxJobs };

        if (cancellationToken.HasValue)
        {
            options.CancellationToken = cancellationToken.GetValueOrDefault();
        }

        return Parallel.ForEach(source, options, body);
    }
}
