/*
 * Merges other into items in place, one key at a time; on a duplicate key the value from other
 * replaces the existing one.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Extension
{
  internal static class ExDictionary
  {
    internal static void UnionWith<K, V>(this Dictionary<K, V> items, Dictionary<K, V> other)
    {
      foreach (var kvp in other)
        items[kvp.Key] = kvp.Value;
    }
  }
}
