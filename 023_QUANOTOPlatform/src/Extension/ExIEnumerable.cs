/*
 * Adds sequence helpers: a sequential ForEach, parallel ForEach wrappers over ExParallel.ForEach,
 * type-filtering lookups for non-generic sequences, and a builder for an insertion-ordered
 * dictionary. Arguments are null-checked before any enumeration starts.
 */
namespace QUANOTO.Platform.Extension;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal static class ExIEnumerable
{
    internal static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(action);

        foreach (T item in source)
        {
            action(item);
        }
    }

    internal static ParallelLoopResult ForEachParallel<T>(this IEnumerable<T> source, Action<T> action, CancellationToken? cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(action);

        // Passing -1 as the job limit leaves ParallelOptions.MaxDegreeOfParallelism unbounded, so
        // the scheduler decides how many items run at once.
        return ExParallel.ForEach(source, action, -1, cancellationToken);
    }

    internal static ParallelLoopResult ForEachParallel<T>(this IEnumerable<T> source, Action<T> action, int maxJobs, CancellationToken? cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(action);

        return ExParallel.ForEach(source, action, maxJobs, cancellationToken);
    }

    /// <summary>
    /// Scans in order and returns the first item that is a T; null items never match because the
    /// type test fails on null, and an empty or unmatched source throws.
    /// </summary>
    internal static T FirstOfType<T>(this IEnumerable source)
    {
        ArgumentNullException.ThrowIfNull(source);

        foreach (object? item in source)
        {
            if (item is T)
            {
                return (T)item;
            }
        }

        throw new InvalidOperationException("No elements found of type " + typeof(T).FullName);
    }

    internal static T SingleOfType<T>(this IEnumerable source)
    {
        ArgumentNullException.ThrowIfNull(source);

        T result;
        result = default!;
        int count = 0;
        // The loop does not stop at the second match; it enumerates the whole source, counting
        // matches and keeping the latest, so the kept item is returned only when exactly one
        // matched.
        foreach (object? item in source)
        {
            if (item is T)
            {
                result = (T)item;
                count++;
            }
        }

        if (count == 0)
        {
            throw new InvalidOperationException("No elements found of type " + typeof(T).FullName);
        }
        if (count > 1)
        {
            throw new InvalidOperationException("Too many elements found of type " + typeof(T).FullName);
        }

        return result;
    }

    internal static OrderedDictionary<TKey, TValue> ToOrderedDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> elementSelector) => source.ToOrderedDictionary(keySelector, elementSelector, null);

    internal static OrderedDictionary<TKey, TValue> ToOrderedDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> elementSelector, IEqualityComparer<TKey>? comparer = null)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(keySelector);
        ArgumentNullException.ThrowIfNull(elementSelector);

        // A known count of zero skips enumeration; an unknown count comes back as 0, so the
        // dictionary grows as items arrive.
        if (source.TryGetNonEnumeratedCount(out int capacity) && capacity == 0)
        {
            return new OrderedDictionary<TKey, TValue>(comparer!);
        }

        OrderedDictionary<TKey, TValue> dictionary = new(capacity, comparer!);
        foreach (TSource item in source)
        {
            // Add throws ArgumentException on a repeated key; a null comparer means default
            // equality, and entries keep source order.
            dictionary.Add(keySelector(item), elementSelector(item));
        }

        return dictionary;
    }
}
