/*
 * Extension that does a linear search of an array using IEquatable<T>.Equals, returning true at
 * the first match and false for an empty array.
 */
using System;

namespace QUANOTO.Platform.Extension
{
  internal static class ExArray
  {
    internal static bool Contains<T>(this T[] values, T value) where T : IEquatable<T>
    {
      foreach (T v in values)
      {
        if (v.Equals(value))
          return true;
      }
      return false;
    }
  }
}
