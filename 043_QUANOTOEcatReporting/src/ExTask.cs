/*
 * Runs an async action over a sequence with a bounded number of workers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.Reporting
{
    internal static class ExTask
    {
        internal static Task ForEachAsync<T>(this IEnumerable<T> source, Func<T,Task> action, int maxJobs = 10)
        {
            // The source is split into maxJobs partitions, and each one is drained one item at a
            // time by its own task; a failing action ends its partition and faults the returned
            // task.
            return Task.WhenAll(from partition in Partitioner.Create(source).GetPartitions(maxJobs).AsParallel() select Task.Run(async () => { using (partition) while (partition.MoveNext()) { await Task.Yield(); await action(partition.Current); } }));
        }
    }
}
