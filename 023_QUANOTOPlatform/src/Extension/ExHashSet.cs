/*
 * Adds variadic and sequence overloads to HashSet<T>. The Contains overloads return true as soon
 * as any one given value is in the set, not only when all are, and return false for an empty list.
 * Add and Remove apply each value in turn and silently skip duplicates and absent values.
 */
namespace QUANOTO.Platform.Extension;

using System.Collections.Generic;
using System.Linq;

internal static class ExHashSet
{
    internal static bool Contains<T>(this HashSet<T> set, params T[] values) => values.Any(set.Contains);

    internal static bool Contains<T>(this HashSet<T> set, IEnumerable<T> values) => values.Any(set.Contains);

    internal static void Add<T>(this HashSet<T> set, params T[] values)
    {
        foreach (T value in values)
        {
            set.Add(value);
        }
    }

    internal static void Add<T>(this HashSet<T> set, IEnumerable<T> values)
    {
        foreach (T value in values)
        {
            set.Add(value);
        }
    }

    internal static void Remove<T>(this HashSet<T> set, params T[] values)
    {
        foreach (T value in values)
        {
            _ = set.Remove(value);
        }
    }

    internal static void Remove<T>(this HashSet<T> set, IEnumerable<T> values)
    {
        foreach (T value in values)
        {
            _ = set.Remove(value);
        }
    }
}
