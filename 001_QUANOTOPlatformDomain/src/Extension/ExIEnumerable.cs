/*
 * Runs an action on each item of any sequence, in enumeration order, and returns nothing.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Extension
{
    public static class ExIEnumerable
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
