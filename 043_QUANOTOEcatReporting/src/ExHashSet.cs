/*
 * Adds multi-value Contains and Remove to HashSet.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.Reporting
{
    internal static class ExHashSet
    {
        /// <summary>
        /// True when at least one value is in the set; an empty list of values gives false.
        /// </summary>
        internal static bool Contains<T>(this HashSet<T> set, params T[] values) => values.Any(set.Contains);
        internal static bool Contains<T>(this HashSet<T> set, IEnumerable<T> values) => values.Any(set.Contains);
        /// <summary>
        /// Values that are not in the set are skipped without error.
        /// </summary>
        internal static void Remove<T>(this HashSet<T> set, params T[] values) { foreach (T value in values) set.Remove(value); }
        internal static void Remove<T>(this HashSet<T> set, IEnumerable<T> values) { foreach (T value in values) set.Remove(value); }
    }
}
