using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using QUANOTO.Domain.Extension;

namespace QUANOTO.Extensions
{
    /// <summary>
    /// Conversions and text tests that the eCat libraries call on database values, strings and
    /// dates. A null or DBNull value converts to zero; dates are Unix seconds of local time.
    /// </summary>
    public static class Extensions
    {
        private static bool IsNull(object value) => value is null || value is DBNull;

        public static int ToInt32(this object value) => IsNull(value) ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);

        public static long ToLong(this object value) => IsNull(value) ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);

        public static double ToDouble(this object value) => IsNull(value) ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        public static decimal ToDecimal(this object value) => IsNull(value) ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Null when the text is no whole number.
        /// </summary>
        public static int? ToIntNull(this string value) => int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : null;

        /// <summary>
        /// A flag as the database keeps it: 1 or 0.
        /// </summary>
        public static int ToIntBool(this bool value) => value ? 1 : 0;

        public static bool HasCharacters(this string value) => !string.IsNullOrWhiteSpace(value);

        public static long ToUnixDate(this DateTime value) => new DateTimeOffset(value).ToUnixTimeSeconds();

        public static long? ToUnixDateNull(this DateTime? value) => value?.ToUnixDate();

        public static long? ToUnixDateNull(this DateTime value) => value.ToUnixDate();

        public static long DateTimeToUnixTimeStamp(this DateTime value) => value.ToUnixDate();

        public static DateTime UnixTimeStampToDateTime(this long value) => DateTimeOffset.FromUnixTimeSeconds(value).LocalDateTime;

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> values) => new(values);

        /// <summary>
        /// The row's feature string condition, as QUANOTO.Domain reads it.
        /// </summary>
        public static string ConditionString(this DataRow dr) => ExDataRow.ConditionString(dr);
    }
}
