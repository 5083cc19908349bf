/*
 * Enum helpers: list all values of an enum type, read one attribute from the field behind an enum
 * value by reflection, and parse a string leniently, falling back to a default value instead of
 * throwing.
 */
using System;
using System.Linq;

namespace QUANOTO.Platform.Extension
{
  internal static class ExEnum
  {
    internal static T[] GetValues<T>() where T : struct, Enum => System.Enum.GetValues<T>();

    internal static TAttribute? GetAttribute<TAttribute>(this Enum value)
                                where TAttribute : Attribute
    {
      var type = value.GetType();
      var memberInfo = type.GetField(System.Enum.GetName(type, value));
      // SingleOrDefault gives null when the field has no attribute of the requested type and
      // throws when it has more than one.
      return memberInfo.GetCustomAttributes(false).SingleOrDefault(a => a is TAttribute) as TAttribute;
    }

    internal static TEnum Parse<TEnum>(this string? value, bool ignoreCase = true, TEnum defaultValue = default) where TEnum : struct, Enum
    {
      // Null, empty and whitespace-only strings skip parsing and return defaultValue, as does any
      // string that TryParse rejects.
      if (string.IsNullOrWhiteSpace(value)) return defaultValue;
      return System.Enum.TryParse<TEnum>(value, ignoreCase, out var result)
        ? result
        : defaultValue;
    }
  }
}
