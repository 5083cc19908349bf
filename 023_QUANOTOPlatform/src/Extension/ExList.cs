/*
 * Returns the index of the single list element matching a predicate, or -1 when none matches.
 * Every element is tested, and a second match throws InvalidOperationException, so the predicate
 * must select at most one item.
 */
namespace QUANOTO.Platform.Extension;

using System;
using System.Collections.Generic;

internal static class ExList
{
    internal static int IndexOf<T>(this List<T> source, Func<T, bool> predicate)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(predicate);

        int result = -1;
        int count = 0;
        for (int i = 0; i < source.Count; i++)
        {
            if (predicate(source[i]))
            {
                result = i;
                count++;
            }
        }

        if (count > 1)
        {
            throw new InvalidOperationException("Too many elements found of type " + typeof(T).FullName);
        }

        return result;
    }
}
