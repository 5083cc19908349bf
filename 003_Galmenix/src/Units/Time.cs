using System;
using System.Collections.Generic;
using System.Linq;

namespace Galmenix.Units
{
    /// <summary>
    /// Define and convert figures between time units.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Built once by the type initializer and only read afterwards, so a plain Dictionary is
        /// used with no locking. The readonly fields further down call GetUnit, so this field must
        /// stay declared above them or they would see a null map.
        /// </summary>
        private static readonly Dictionary<string, TimeUnit> umap = InitUnitMap();

        /// <summary>
        /// An enumeration of all time units available.
        /// </summary>
        public static IEnumerable<TimeUnit> Units { get { return umap.Values; } }

        #region Helpers

        /// <summary>
        /// Every factor is the unit's length in seconds, the base unit. Convert divides one factor
        /// by another, so all entries must share that base.
        /// </summary>
        private static Dictionary<string, TimeUnit> InitUnitMap()
        {
            var map = new Dictionary<string, TimeUnit>();
            // One minute is 60 seconds, so converting 2 min to h gives 2 * 60 / 3600 = 0.0333 h.
            Define(map, "min", "min", "minute", "minutes", 60);
            Define(map, "h", "h", "hour", "hours", 3600);
            Define(map, "d", "d", "day", "days", 86400);
            // A year is taken as 365.25 days: 365.25 * 86400 = 31557600 s.
            Define(map, "y", "y", "year", "years", 31557600);
            // Seconds are defined last of the plain units because the prefixed units below are
            // built from this instance and need its key, names and factor.
            var s = Define(map, "s", "s", "second", "seconds", 1);
            Define(map, MetricPrefix.Yotta, s);
            Define(map, MetricPrefix.Zetta, s);
            Define(map, MetricPrefix.Exa, s);
            Define(map, MetricPrefix.Peta, s);
            Define(map, MetricPrefix.Tera, s);
            Define(map, MetricPrefix.Giga, s);
            Define(map, MetricPrefix.Mega, s);
            Define(map, MetricPrefix.Kilo, s);
            Define(map, MetricPrefix.Hecto, s);
            Define(map, MetricPrefix.Deca, s);
            Define(map, MetricPrefix.Deci, s);
            Define(map, MetricPrefix.Centi, s);
            Define(map, MetricPrefix.Milli, s);
            Define(map, MetricPrefix.Micro, s);
            Define(map, MetricPrefix.Nano, s);
            Define(map, MetricPrefix.Pico, s);
            Define(map, MetricPrefix.Femto, s);
            Define(map, MetricPrefix.Atto, s);
            Define(map, MetricPrefix.Zepto, s);
            Define(map, MetricPrefix.Yocto, s);
            return map;
        }
        /// <summary>
        /// Adds a prefixed form of ubase. A later definition with the same key overwrites an
        /// earlier one, because the indexer is used rather than Add.
        /// </summary>
        private static TimeUnit Define(Dictionary<string, TimeUnit> map, MetricPrefix prefix, TimeUnit ubase)
        {
            var unit = new TimeUnit(prefix, ubase);
            map[unit.Key] = unit;
            return unit;
        }
        /// <summary>
        /// Adds a unit with an explicit factor in seconds. Duplicate keys overwrite silently.
        /// </summary>
        private static TimeUnit Define(Dictionary<string, TimeUnit> map, string key, string abbr, string name, string plural, double factor)
        {
            var unit = new TimeUnit(key, abbr, name, plural, factor);
            map[unit.Key] = unit;
            return unit;
        }

        #endregion

        #region Unit Retrieval
        /// <summary>
        /// Gets the requested time unit by it's 'key'. If the 'key' is not recognized, an exception will be thrown.
        /// </summary>
        /// <param name="key">The key associated with a given time unit. This should mirror the symbol of the unit: min, h, d, y.</param>
        /// <remarks>Unsuffixed units are the base unit -- seconds. There are a number of helper accessors that provide predefined access to time units, including seconds, hours, years, and milliseconds, among others.</remarks>
        /// <returns>The time unit associated with the 'key'.</returns>
        /// <exception cref="UnknownUnitException">Thrown when the requested unit was not recognized.</exception>
        /// <exception cref="ArgumentNullException">Thrown when the 'key' is null.</exception>
        public static TimeUnit GetUnit(string key)
        {
            // An empty key is rejected here with ArgumentNullException as well, while TryGetUnit
            // with an empty key just returns false.
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key");
            TimeUnit unit;
            if (!TryGetUnit(key, out unit))
                throw new UnknownUnitException(key, "time");
            return unit;
        }
        /// <summary>
        /// Gets the requested time unit by it's 'key'. If the 'key' is not recognized, false will be returned.
        /// </summary>
        /// <param name="key">The key associated with a given time unit. This should mirror the symbol of the unit: min, h, d, y.</param>
        /// <param name="unit">Specifies the requested unit, when applicable.</param>
        /// <remarks>Unsuffixed units are the base unit -- seconds. There are a number of helper accessors that provide predefined access to time units, including seconds, hours, years, and milliseconds, among others.</remarks>
        /// <returns>False if the 'key' does not match any known units, otherwise, true.</returns>
        public static bool TryGetUnit(string key, out TimeUnit unit)
        {
            // A null key makes Dictionary.TryGetValue throw ArgumentNullException, so this method
            // is not null-tolerant. Lookups are case-sensitive.
            return umap.TryGetValue(key, out unit);
        }

        /// <summary>
        /// A TimeUnit object representing seconds.
        /// </summary>
        public static readonly TimeUnit Seconds = GetUnit("s");

        /// <summary>
        /// A TimeUnit object representing milliseconds.
        /// </summary>
        public static readonly TimeUnit Milliseconds = GetUnit("ms");
        /// <summary>
        /// A TimeUnit object representing microseconds.
        /// </summary>
        public static readonly TimeUnit Microseconds = GetUnit("us");
        /// <summary>
        /// A TimeUnit object representing nanoseconds.
        /// </summary>
        public static readonly TimeUnit Nanoseconds = GetUnit("ns");

        /// <summary>
        /// A TimeUnit object representing minutes.
        /// </summary>
        public static readonly TimeUnit Minutes = GetUnit("min");
        /// <summary>
        /// A TimeUnit object representing hours.
        /// </summary>
        public static readonly TimeUnit Hours = GetUnit("h");
        /// <summary>
        /// A TimeUnit object representing days.
        /// </summary>
        public static readonly TimeUnit Days = GetUnit("d");
        /// <summary>
        /// A TimeUnit object representing years.
        /// </summary>
        public static readonly TimeUnit Years = GetUnit("y");

        #endregion

        #region Convert
        /// <summary>
        /// Convert a figure between time units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, TimeUnit from, TimeUnit to)
        {
            // Scales to seconds, then out of seconds. For example, 90 min to h gives 90 * 60 /
            // 3600 = 1.5. A null unit throws NullReferenceException here.
            return value * from.Factor / to.Factor;
        }
        /// <summary>
        /// Convert a figure between time units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit key of the unit to convert from.</param>
        /// <param name="to">The unit key of the unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, string from, string to)
        {
            return Convert(value, GetUnit(from), GetUnit(to));
        }
        #endregion
    }
    /// <summary>
    /// Defines a time unit.
    /// </summary>
    public sealed class TimeUnit : IUnit
    {
        private double factor;
        private string key;
        private string name;
        private string plural;
        private string abbr;
        /// <summary>
        /// Gets the key that identifies this unit. For example, the key for seconds is "s".
        /// </summary>
        public string Key { get { return key; } }
        /// <summary>
        /// Gets the human-readable name of this unit. For example, the name for seconds is "second".
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// Gets the human-readable, plural name of this unit. For example, the plural name for seconds is "seconds".
        /// </summary>
        public string PluralName { get { return plural; } }
        /// <summary>
        /// Gets the symbol of the unit. This is often similar -- or identical -- to the unit key.
        /// </summary>
        public string Symbol { get { return abbr; } }
        /// <summary>
        /// Gets the factor, in terms of the base unit. This is used for unit conversion.
        /// </summary>
        internal double Factor { get { return factor; } }
        /// <summary>
        /// The factor is the size of the unit in seconds and must be positive for conversions to be
        /// meaningful.
        /// </summary>
        internal TimeUnit(string key, string abbr, string name, string plural, double factor)
        {
            this.key = key;
            this.name = name;
            this.plural = plural;
            this.abbr = abbr;
            this.factor = factor;
        }
        /// <summary>
        /// The key takes the prefix key from Metric.GetKey, while the symbol takes
        /// Metric.GetSymbol. The lookup keys "ms", "us" and "ns" used above depend on what GetKey
        /// returns.
        /// </summary>
        internal TimeUnit(MetricPrefix prefix, TimeUnit ubase)
        {
            string mplural = Metric.GetName(prefix),
                   msymbol = Metric.GetKey(prefix);

            this.key = msymbol + ubase.Key;
            this.name = mplural + ubase.Name;
            this.plural = mplural + ubase.PluralName;
            this.abbr = Metric.GetSymbol(prefix) + ubase.Symbol;
            // For example, if the milli scale is 0.001, then ms has a factor of 0.001 * 1 = 0.001
            // s.
            this.factor = Metric.Scale(1, prefix, MetricPrefix.Base) * ubase.Factor;
        }
        /// <summary>
        /// Returns a human-friendly string representing the unit.
        /// </summary>
        /// <returns>A human-friendly string representing the unit.</returns>
        public override string ToString()
        {
            return this.plural + " (" + this.abbr + ")";
        }
        /// <summary>
        /// Compares this instance against another instance of the same type.
        /// </summary>
        /// <remarks>Unit comparisons are only ever performed by the unit key.</remarks>
        /// <param name="obj">The other instance to compare against.</param>
        /// <returns>True if both objects are the same type and have the same unit key.</returns>
        public override bool Equals(object obj)
        {
            TimeUnit asu = obj as TimeUnit;
            if (asu == null)
                return false;
            // Equality depends on the key only. Two units with equal keys but different factors
            // would compare equal.
            return key == asu.Key;
        }
        /// <summary>
        /// Gets a hash code from the unit key.
        /// </summary>
        /// <remarks>Unit comparisons are only ever performed by the unit key, so the hash code is the same size as the unit key itself.</remarks>
        /// <returns>A hash code representing the key associated with the unit.</returns>
        public override int GetHashCode()
        {
            return key.GetHashCode();
        }
    }
}
