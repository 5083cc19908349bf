using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace QUANOTO.Domain.Extension
{
    public static class ExString
    {
        /// <summary>
        ///     Creates new process from specified file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>Generated Process ID.</returns>
        public static long StartProcess(this string filePath)
        {
            // The Process object is disposed on return, which frees only the handle; the started
            // process keeps running and its Id stays valid.
            using (Process process = new Process())
            {
                process.StartInfo.FileName = filePath;
                process.Start();
                return process.Id;
            }
        }

        /// <summary> removes all of the spaces from a string</summary>
        /// <param name="thss">String which will be removed white spaces</param>
        /// <returns></returns>
        public static string RemoveSpace(this string thss)
        {
            // Splitting on a null separator array splits on every whitespace character, so tabs
            // and newlines are removed as well as spaces.
            return string.Join("", thss.Split((string[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary> Change first letters of all words in string</summary>
        /// <param name="value"> String will be udjust</param>
        /// <returns></returns>
        public static string UpperCaseFirstLetter(this string value)
        {
            // The whole string is lowered first, so "ABC DEF" becomes "Abc Def" and inner capitals
            // are lost.
            var characters = value.ToLower().ToCharArray();
            if (characters.Length >= 1)
            {
                characters[0] = char.ToUpper(characters[0]);
            }
            for (int i = 1; i < characters.Length; ++i)
            {
                // Only a plain space starts a new word; after a tab, hyphen or newline the letter
                // stays lower case.
                if (characters[i - 1] == ' ')
                {
                    characters[i] = char.ToUpper(characters[i]);
                }
            }
            return new string(characters);
        }

        /// <summary> convert string to nullable</summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s">string will be convert</param>
        public static T? ToNullable<T>(this string s) where T : struct
        {
            try
            {
                TypeConverter conv = TypeDescriptor.GetConverter(typeof(T));
                // ConvertFrom on a null or unparsable string throws, and that lands in the catch,
                // giving null instead of an exception.
                return (T?)conv.ConvertFrom(s);
            }
            catch (Exception)
            {
                T? result;
                result = null;
                return result;
            }
        }

        /// <summary>Checks if string contains another string</summary>
        /// <param name="source">String will be check</param>
        /// <param name="toCheck">String will check source</param>
        /// <param name="comp">String compare option</param>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>Checks if string like another string</summary>
        /// <param name="value">String will be check</param>
        /// <param name="arg">Strings will check source</param>
        public static bool Like(this string value, params string[] arg)
        {
            if (value == null)
            {
                return false;
            }

            // Null, empty and whitespace-only patterns are dropped, so with no usable pattern the
            // result is always false.
            arg = arg.Where(a => !string.IsNullOrEmpty(a?.Trim())).ToArray();
            // The match runs both ways: "pump" is like "heat pump" and "heat pump" is like "pump",
            // ignoring case.
            return arg.Any(item => (value?.Contains(item, StringComparison.OrdinalIgnoreCase) ?? false) ||
                         (!string.IsNullOrWhiteSpace(value) && item.Contains(value, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Generate string array for splited one word</summary>
        public static string[] ToStringArray(this string value)
        {
            return value.ToCharArray().ToList().Select(c => c.ToString()).ToArray();
        }

        /// <summary>Check wether value equals to one of arg params</summary>
        /// <param name="value">String will be compare</param>
        /// <param name="arg">Strings will be control do equal source</param>
        public static bool In<T>(this T value, params T[] arg)
        {
            // A null value never matches, even when arg contains null.
            if (value == null)
            {
                return false;
            }

            var type = typeof(T);
            if (type == typeof(string))
            {
                // Each branch keeps only items of the same runtime type, so an item boxed as
                // another numeric type never matches.
                return arg.Where(x => x is string).Any(item => value.Equals(item));
            }
            else if (type == typeof(int))
            {
                return arg.Where(x => x is int).Any(item => value.Equals(item));
            }
            else if (type == typeof(short))
            {
                return arg.Where(x => x is short).Any(item => value.Equals(item));
            }
            else if (type == typeof(long))
            {
                return arg.Where(x => x is long).Any(item => value.Equals(item));
            }
            else if (type == typeof(double))
            {
                return arg.Where(x => x is double).Any(item => value.Equals(item));
            }
            else if (type == typeof(decimal))
            {
                return arg.Where(x => x is decimal).Any(item => value.Equals(item));
            }
            else if (type == typeof(float))
            {
                return arg.Where(x => x is float).Any(item => value.Equals(item));
            }
            else if (type == typeof(Guid))
            {
                return arg.Where(x => x is Guid).Any(item => value.Equals(item));
            }
            else throw new Exception(type.Name + " is not supported!");
        }

        /// <summary>Check wether value equals to one of arg params</summary>
        /// <param name="value">String will be compare</param>
        /// <param name="arg">Strings will be control do equal source</param>
        public static bool IsEquals(this string value, params string[] arg)
        {
            // Unlike Like, a null entry in arg throws here because Trim is called without a null
            // check.
            arg = arg.Where(a => !string.IsNullOrEmpty(a.Trim())).ToArray();
            return arg.Any(item => value.Equals(item, StringComparison.OrdinalIgnoreCase)
                || (!string.IsNullOrWhiteSpace(value) && item.Equals(value, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Gets the value at the index, or the default value if there is none</summary>
        /// <param name="ss">Source sequence</param>
        /// <param name="index">Index of the value</param>
        /// <param name="defaultValue">default value return if array dont have value</param>
        public static T ValueAt<T>(this IEnumerable<T> ss, int index, object defaultValue = null)
        {
            // defaultValue is cast to T on return, so it must be null or of type T, or the cast
            // throws.
            object result = defaultValue ?? null;

            try
            {
                // A negative index is not guarded here; GetValue throws and the empty catch leaves
                // the default in place.
                if (ss.Any() && index < ss.Count())
                {
                    result = ss.ToArray().GetValue(index);
                }
            }
            catch
            {
            }

            return result == null ? default(T) : (T)result;
        }

        /// <summary>Checks if string is like one of arguments</summary>
        /// <param name="value">String will be check</param>
        /// <param name="regexOption">Check options</param>
        /// <param name="arg">Strings will check source</param>
        public static bool IsLike(this string value, RegexOptions regexOption, params string[] arg)
        {
            arg = arg.Where(a => !string.IsNullOrEmpty(a.Trim())).ToArray();
            return arg.Any(item => LikeRegex(value, item, regexOption) ||
                         (!string.IsNullOrWhiteSpace(value) && LikeRegex(item, value, regexOption)));
        }

        /// <summary>Compare two string with  regex option</summary>
        /// <param name="value">First String</param>
        /// <param name="arg">Second String</param>
        /// <param name="regexOption">Regex compare option</param>
        private static bool LikeRegex(this string value, string arg, RegexOptions regexOption = RegexOptions.None)
        {
            // Backslash is escaped first so the backslashes added by later replacements are not
            // doubled.
            value = value.Replace(@"\", @"\\");
            value = value.Replace(".", @"\.");
            // "?" matches one character and "*" lazily matches any run, as in a file wildcard;
            // other regex characters pass through as regex syntax.
            value = value.Replace("?", ".");
            value = value.Replace("*", ".*?");
            value = value.Replace(" ", @"\s");
            // The pattern is not anchored, so "a*b" matches anywhere inside arg, not only the
            // whole string.
            var regex = new Regex(value, regexOption);
            return regex.IsMatch(arg);
        }

        /// <summary>Check Wheter string is numeric</summary>
        public static bool IsNumeric(this string value)
        {
            // Parsing uses the current culture, so the decimal separator depends on the machine
            // settings.
            return decimal.TryParse(value, out decimal dNumber);
        }

        /// <summary>emulates the VarType functions Left funcion</summary>
        /// <param name="value">Source string</param>
        /// <param name="length">Length</param>
        public static string Left(this string value, int length)
        {
            // Left, Right and Mid throw when length or startIndex goes past the string, unlike the
            // lenient functions they copy.
            return value.Substring(0, length);
        }

        /// <summary>emulates the VarType functions Right funcion</summary>
        /// <param name="value">Source string</param>
        /// <param name="length">Length</param>
        public static string Right(this string value, int length)
        {
            return value.Substring(value.Length - length, length);
        }

        /// <summary>emulates the VarType functions Mid funcion</summary>
        /// <param name="value">Source string</param>
        /// <param name="startIndex">Start index</param>
        /// <param name="length">Length</param>
        public static string Mid(this string value, int startIndex, int length)
        {
            return value.Substring(startIndex, length);
        }

        /// <summary>emulates the VarType functions Mid funcion</summary>
        /// <param name="value">Source string</param>
        /// <param name="startIndex">Start index</param>
        public static string Mid(this string value, int startIndex)
        {
            return value.Substring(startIndex);
        }

        /// <summary> emulates the VarType functions Val funcion</summary>
        /// <param name="value">VBVal string</param>
        public static double Val(this string value)
        {
            string numberText = string.Empty;
            foreach (char chr in value)
            {
                // Digits and the first dot are collected; spaces are skipped, so "1 2.5x" gives
                // 12.5.
                if (char.IsNumber(chr) ||
                    (chr.Equals('.') && !numberText.Any(x => x.Equals('.'))))
                {
                    // Conversion uses the invariant culture, so the dot is always read as the
                    // decimal separator.
                    numberText = numberText + chr;
                }
                else if (!chr.Equals(' '))
                    return string.IsNullOrEmpty(numberText) ? 0 : Convert.ToDouble(numberText, CultureInfo.InvariantCulture);
            }

            return string.IsNullOrEmpty(numberText) ? 0 : Convert.ToDouble(numberText, CultureInfo.InvariantCulture);
        }

        /// <summary>Replace any non-numeric value to blank</summary>
        public static decimal Numeric(this string value)
        {
            // Signs are stripped, so "-12.5 kW" gives 12.5; a string with no digits gives -1.
            value = Regex.Replace(value, "[^\\d.-]", "");
            value = value.Replace("-", "");
            value = string.IsNullOrWhiteSpace(value) ? "-1" : value;
            // Two dots, as in "1.2.3", reach Parse and throw.
            return decimal.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Get all numbers in the string</summary>
        public static int[] Numbers(this string value)
        {
            var splittedNumbers = Regex.Split(value, @"\D+");
            // Runs too large for int are dropped; "a12b345" gives [12, 345].
            var numbers = splittedNumbers.Where(n => int.TryParse(n, out _)).Select(int.Parse).ToArray();
            return numbers;
        }

        /// <summary>Replaces the specified value accurately.</summary>
        /// <param name="value">The value.</param>
        /// <param name="finding">The finding.</param>
        /// <param name="replacing">The replacing.</param>
        /// <param name="regexOptions"></param>
        /// <returns></returns>
        public static string ReplaceAccurate(this string value, string finding, string replacing, RegexOptions regexOptions = RegexOptions.None)
        {
            string replaceword;
            // An "@" in finding is moved before the word boundary, so "@name" matches "@" followed
            // by the whole word "name".
            if (finding.Contains('@'))
            {
                replaceword = string.Format(@"@\b{0}\b", finding.Replace("@", String.Empty));
            }
            else
            {
                // finding is not escaped, so regex characters in it act as regex syntax.
                replaceword = string.Format(@"\b{0}\b", finding);
            }
            value = Regex.Replace(value, replaceword, replacing, regexOptions);
            return value;
        }

        /// <summary>
        /// Deserialize json string to object.
        /// </summary>
        /// <typeparam name="T">Generic type as object</typeparam>
        /// <param name="deserializingObject">Serialized object</param>
        /// <returns></returns>
        public static T Deserialize<T>(this string deserializingObject)
        {
            return JsonConvert.DeserializeObject<T>(deserializingObject);
        }

        /// <summary>
        /// Deserialize json string to object.
        /// </summary>
        /// <typeparam name="T">Generic type as object</typeparam>
        /// <param name="deserializingObject">Serialized object</param>
        /// <param name="settings">json convert settings</param>
        /// <returns></returns>
        public static T Deserialize<T>(this string deserializingObject, JsonSerializerSettings settings)
        {
            return JsonConvert.DeserializeObject<T>(deserializingObject, settings);
        }

        /// <summary>
        /// Deserialize json string to object.
        /// </summary>
        /// <typeparam name="T">Generic type as object</typeparam>
        /// <param name="deserializingObject">Serialized object</param>
        /// <param name="paras">json convert settings</param>
        /// <returns></returns>
        public static T Deserialize<T>(this string deserializingObject, params JsonConverter[] paras)
        {
            return JsonConvert.DeserializeObject<T>(deserializingObject, paras);
        }
    }

    /// <summary>Traverse elements in an Array</summary>
    class ArrayTraverse
    {
        public int[] Position;
        private readonly int[] maxLengths;

        /// <summary>
        /// Each entry of maxLengths holds the last valid index of its dimension; a dimension of
        /// length zero gives -1.
        /// </summary>
        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];

            for (int i = 0; i < array.Rank; ++i)
            {
                maxLengths[i] = array.GetLength(i) - 1;
            }

            Position = new int[array.Rank];
        }

        /// <summary>Step one array</summary>
        public bool Step()
        {
            // Dimension 0 changes fastest: on a 2x3 array the order is (0,0),(1,0),(0,1),(1,1)...
            for (int i = 0; i < Position.Length; ++i)
            {
                if (Position[i] < maxLengths[i])
                {
                    Position[i]++;
                    // When a higher dimension steps, all lower ones go back to zero, like digits
                    // of an odometer.
                    for (int j = 0; j < i; j++)
                    {
                        Position[j] = 0;
                    }

                    return true;
                }
            }

            // False means Position is on the last element and the walk is over.
            return false;
        }
    }
}
