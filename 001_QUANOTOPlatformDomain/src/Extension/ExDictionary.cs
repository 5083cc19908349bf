/*
 * Copies every entry of other into items, so a key present in both ends up with the value from
 * other.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Extension
{
    public static class ExDictionary
    {
        public static void UnionWith<K, V>(this Dictionary<K, V> items, Dictionary<K, V> other)
        {
            foreach (var kvp in other)
            {
                items[kvp.Key] = kvp.Value;
            }
        }
    }
}
