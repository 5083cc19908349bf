/*
 * Adds string helpers: enum parsing through ExEnum.Parse, multi-prefix and multi-suffix tests, a
 * character counter and a single-separator split. The prefix and suffix tests report whether any
 * one candidate matches. They check candidates in order and stop at the first hit, so an empty
 * candidate list gives false. Overloads without a StringComparison call the plain
 * string.StartsWith and string.EndsWith, which compare using the current culture, so results can
 * vary by culture. Pass StringComparison.Ordinal for exact character matching.
 */
namespace QUANOTO.Platform.Extension;

using System;
using System.Collections.Generic;

internal static class ExString
{
    /// <summary>
    /// ignoreCase defaults to true and is passed straight through to ExEnum.Parse.
    /// </summary>
    internal static TEnum ToEnum<TEnum>(this string str, bool ignoreCase = true) where TEnum : struct, Enum => ExEnum.Parse<TEnum>(str, ignoreCase);

    internal static bool StartsWith(this string str, IEnumerable<string> substrs)
    {
        foreach (string substr in substrs)
        {
            if (str.StartsWith(substr))
            {
                return true;
            }
        }

        return false;
    }

    internal static bool StartsWith(this string str, IEnumerable<string> substrs, StringComparison comparison)
    {
        foreach (string substr in substrs)
        {
            if (str.StartsWith(substr, comparison))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Two or three fixed candidates are tested with short-circuit ||, so later ones are skipped
    /// once an earlier one matches; for example "Condenser" with "Co" and "Ev" returns true without
    /// checking "Ev".
    /// </summary>
    internal static bool StartsWith(this string str, string substr1, string substr2) => str.StartsWith(substr1) || str.StartsWith(substr2);

    internal static bool StartsWith(this string str, string substr1, string substr2, string substr3) => str.StartsWith(substr1) || str.StartsWith(substr2) || str.StartsWith(substr3);

    internal static bool StartsWith(this string str, string substr1, string substr2, StringComparison comparison) => str.StartsWith(substr1, comparison) || str.StartsWith(substr2, comparison);

    internal static bool StartsWith(this string str, string substr1, string substr2, string substr3, StringComparison comparison) => str.StartsWith(substr1, comparison) || str.StartsWith(substr2, comparison) || str.StartsWith(substr3, comparison);

    internal static bool EndsWith(this string str, IEnumerable<string> substrs)
    {
        foreach (string substr in substrs)
        {
            if (str.EndsWith(substr))
            {
                return true;
            }
        }

        return false;
    }

    internal static bool EndsWith(this string str, IEnumerable<string> substrs, StringComparison comparison)
    {
        foreach (string substr in substrs)
        {
            if (str.EndsWith(substr, comparison))
            {
                return true;
            }
        }

        return false;
    }

    internal static bool EndsWith(this string str, string substr1, string substr2) => str.EndsWith(substr1) || str.EndsWith(substr2);

    internal static bool EndsWith(this string str, string substr1, string substr2, string substr3) => str.EndsWith(substr1) || str.EndsWith(substr2) || str.EndsWith(substr3);

    internal static bool EndsWith(this string str, string substr1, string substr2, StringComparison comparison) => str.EndsWith(substr1, comparison) || str.EndsWith(substr2, comparison);

    internal static bool EndsWith(this string str, string substr1, string substr2, string substr3, StringComparison comparison) => str.EndsWith(substr1, comparison) || str.EndsWith(substr2, comparison) || str.EndsWith(substr3, comparison);

    /// <summary>
    /// Counts by exact char equality across the whole string, so "a,b,,c" with ',' gives 3 and an
    /// empty string gives 0.
    /// </summary>
    internal static int Count(this string str, char c)
    {
        int count = 0;
        foreach (char ch in str)
        {
            if (ch == c)
            {
                count++;
            }
        }

        return count;
    }

    internal static string[] Split(this string str, char c, StringSplitOptions options = StringSplitOptions.None) => str.Split(new char[] { c }, options);
}
