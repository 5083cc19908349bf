/*
 * String and object helpers: a tolerant converter to any target type, prefix and suffix tests
 * against several candidates, and a character counter. To<T> turns some extreme or non-finite
 * numbers into zero before calling Convert.ChangeType. On any failure it falls back to a supplied
 * default, or else to a new T.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

namespace QUANOTO.Platform.Domain.Extension
{
    public static class ExString
    {
        //Converts a string into a generic object.
        public static T To<T>(this object value, object defaultValue = null)
        {
            Type conversionType = typeof(T);
            try
            {
                // Enums are parsed by member name or by number, ignoring case.
                if (conversionType.IsEnum)
                {
                    return ToEnum<T>(value.ToString());
                }
                else if (conversionType == typeof(int))
                {
                    // The text is parsed only to test for int.MaxValue or int.MinValue, which
                    // become 0, so "2147483647" yields 0. Text that does not parse, such as "abc",
                    // throws into the catch.
                    if (int.Parse(value.ToString()) == int.MaxValue || int.Parse(value.ToString()) == int.MinValue)
                    {
                        value = 0;
                    }
                }
                else if (conversionType == typeof(double))
                {
                    // NaN or either infinity becomes 0. A null value reaches double.Parse as null
                    // and throws into the catch. Parsing here and in ChangeType follows the
                    // current culture.
                    if (double.IsInfinity(double.Parse(value?.ToString())) || double.IsNaN(double.Parse(value?.ToString())))
                    {
                        value = (double)0;
                    }
                }
                else if (conversionType == typeof(float))
                {
                    if (float.IsInfinity(float.Parse(value.ToString())) || float.IsNaN(float.Parse(value.ToString())))
                    {
                        value = (float)0;
                    }
                }
                else if (conversionType == typeof(decimal))
                {
                    // Only the exact values decimal.MaxValue or decimal.MinValue become 0.
                    if (decimal.Parse(value.ToString()) == decimal.MaxValue || decimal.Parse(value.ToString()) == decimal.MinValue)
                    {
                        value = (decimal)0;
                    }
                }
                else if (conversionType == typeof(Stream))
                {
                    // A Stream target gets a new MemoryStream over the text's ASCII bytes and
                    // returns early, because ChangeType cannot produce a Stream; characters
                    // outside ASCII become '?'.
                    value = new MemoryStream(Encoding.ASCII.GetBytes(value.ToString()));

                    return (T)value;
                }
                else if (conversionType == typeof(Guid))
                {
                    // The parsed Guid then passes through ChangeType, which returns it as it is,
                    // since it already has the target type.
                    value =  Guid.Parse(value.ToString());
                }

                return (T)Convert.ChangeType(value, conversionType);
            }
            catch
            {
                // A non-null default is converted with ChangeType; if that conversion also fails,
                // its exception leaves this method.
                if (defaultValue != null) 
                {
                    return (T)Convert.ChangeType(defaultValue, conversionType);
                }
            }

            // With no usable default, value types come back as zero, so "abc".To<int>(5) returns 5
            // and "abc".To<int>() returns 0. A type with no public parameterless constructor, such
            // as string, makes this call throw.
            return Activator.CreateInstance<T>();

        }

        private static T ToEnum<T>(this string str)
        {
            return (T)System.Enum.Parse(typeof(T), str, true);
        }

        /// <summary>
        /// The overloads without a StringComparison use the culture-sensitive string.EndsWith. All
        /// of them return true on the first matching suffix, and false for an empty candidate list.
        /// </summary>
        public static bool EndsWith(this string str, IEnumerable<string> substrs)
        {
            foreach (var substr in substrs)
                if (str.EndsWith(substr))
                    return true;
            return false;
        }

        public static bool EndsWith(this string str, IEnumerable<string> substrs, StringComparison comparison)
        {
            foreach (var substr in substrs)
                if (str.EndsWith(substr, comparison))
                    return true;
            return false;
        }

        public static bool EndsWith(this string str, string substr1, string substr2)
        {
            if (str.EndsWith(substr1) || str.EndsWith(substr2))
                return true;
            return false;
        }

        public static bool EndsWith(this string str, string substr1, string substr2, string substr3)
        {
            if (str.EndsWith(substr1) || str.EndsWith(substr2) || str.EndsWith(substr3))
                return true;
            return false;
        }

        public static bool EndsWith(this string str, string substr1, string substr2, StringComparison comparison)
        {
            if (str.EndsWith(substr1, comparison) || str.EndsWith(substr2, comparison))
                return true;
            return false;
        }

        public static bool EndsWith(this string str, string substr1, string substr2, string substr3, StringComparison comparison)
        {
            if (str.EndsWith(substr1, comparison) || str.EndsWith(substr2, comparison) || str.EndsWith(substr3, comparison))
                return true;
            return false;
        }

        /// <summary>
        /// Follows the same pattern as the suffix tests, but matches prefixes.
        /// </summary>
        public static bool StartsWith(this string str, IEnumerable<string> substrs)
        {
            foreach (var substr in substrs)
                if (str.StartsWith(substr))
                    return true;
            return false;
        }

        public static bool StartsWith(this string str, IEnumerable<string> substrs, StringComparison comparison)
        {
            foreach (var substr in substrs)
                if (str.StartsWith(substr, comparison))
                    return true;
            return false;
        }

        public static bool StartsWith(this string str, string substr1, string substr2)
        {
            if (str.StartsWith(substr1) || str.StartsWith(substr2))
                return true;
            return false;
        }

        public static bool StartsWith(this string str, string substr1, string substr2, string substr3)
        {
            if (str.StartsWith(substr1) || str.StartsWith(substr2) || str.StartsWith(substr3))
                return true;
            return false;
        }

        public static bool StartsWith(this string str, string substr1, string substr2, StringComparison comparison)
        {
            if (str.StartsWith(substr1, comparison) || str.StartsWith(substr2, comparison))
                return true;
            return false;
        }

        public static bool StartsWith(this string str, string substr1, string substr2, string substr3, StringComparison comparison)
        {
            if (str.StartsWith(substr1, comparison) || str.StartsWith(substr2, comparison) || str.StartsWith(substr3, comparison))
                return true;
            return false;
        }

        /// <summary>
        /// Counts exact char matches, so case and culture play no part.
        /// </summary>
        public static int Count(this string str, char c)
        {
            int count = 0;
            foreach (char ch in str)
            {
                if (ch == c)
                    count++;
            }
            return count;
        }
    }
}
