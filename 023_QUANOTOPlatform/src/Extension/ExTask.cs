namespace QUANOTO.Platform.Extension;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Provides extensions and helpers for interacting with and using Tasks in the Platform library.
/// </summary>
internal static class ExTask
{
    /// <summary>
    /// Splits the source into maxJobs partitions, each run one item at a time; at most maxJobs
    /// actions are in flight. Task.Yield stops a synchronous action from blocking the PLINQ worker.
    /// WhenAll surfaces any failure after every partition ends.
    /// </summary>
    internal static Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, Task> action, int maxJobs = 10) => Task.WhenAll(
        Partitioner.Create(source).GetPartitions(maxJobs).AsParallel().Select(async partition =>
        {
            // Disposing the partition frees its share of the source enumerator.
            using (partition)
            {
                while (partition.MoveNext())
                {
                    await Task.Yield();
                    await action(partition.Current);
                }
            }
        })
    );
}
