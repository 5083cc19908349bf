using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;

namespace Galmenix.Units
{
    /// <summary>
    /// Define and convert figures between velocity units.
    /// </summary>
    public static class Velocity
    {
        /// <summary>
        /// Starts empty. Every velocity unit is composed from a "length/time" key on first request
        /// and then cached.
        /// </summary>
        private static readonly ConcurrentDictionary<string, VelocityUnit> umap = InitUnitMap();
        
        #region Helpers

        private static ConcurrentDictionary<string, VelocityUnit> InitUnitMap()
        {
            var map = new ConcurrentDictionary<string, VelocityUnit>();
            return map;
        }

        #endregion

        #region Unit Retrieval

        /// <summary>
        /// Gets the requested velocity unit by it's 'key'. If the requested unit is a velocity built on known length and time, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given velocity unit. This should mirror the symbol of the unit: in/s, ft/h, etc.</param>
        /// <returns>The velocity unit associated with the 'key'.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the provided 'key' is null.</exception>
        /// <exception cref="UnknownUnitException">Thrown if the provided 'key' doesn't match any known units.</exception>
        public static VelocityUnit GetUnit(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            VelocityUnit unit;
            if (umap.TryGetValue(key, out unit))
                return unit;
            
            int idx;
            // Needs a non-empty length part before the first slash and a non-empty time part after
            // it. Otherwise the key is unknown.
            if ((idx = key.IndexOf('/')) <= 0 || idx >= key.Length-1)
                throw new UnknownUnitException(key, "velocity");

            // Both parts throw UnknownUnitException from their own type when not recognised.
            // Nothing is cached on failure.
            var len = Length.GetUnit(key.Substring(0, idx));
            var time = Time.GetUnit(key.Substring(idx + 1));
            unit = new VelocityUnit(len, time);
            // GetOrAdd keeps the first instance stored, so concurrent first requests all receive
            // the same unit.
            return umap.GetOrAdd(unit.Key, unit);
        }

        /// <summary>
        /// Gets the requested velocity unit by it's component parts (length and time). If the unit has not been constructed before, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="length">The length unit that comprises the result.</param>
        /// <param name="time">The time unit that comprises the result.</param>
        /// <returns>The velocity unit associated with the provided length and unit.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the 'length' or 'time' are null.</exception>
        public static VelocityUnit GetUnit(LengthUnit length, TimeUnit time)
        {
            if (length == null)
                throw new ArgumentNullException("length");
            if (time == null)
                throw new ArgumentNullException("time");

            // create lookup key
            string key = VelocityUnit.GetCompositeKey(length, time);

            VelocityUnit unit;
            if (!umap.TryGetValue(key, out unit))
            {
                // unit hasn't been defined yet
                unit = new VelocityUnit(length, time);
                // The value from GetOrAdd replaces the local instance, so a racing insert's
                // instance is the one returned.
                unit = umap.GetOrAdd(unit.Key, unit);
            }
            return unit;
        }

        /// <summary>
        /// A VelocityUnit object representing meters per second.
        /// </summary>
        public static readonly VelocityUnit MetresPerSecond = GetUnit("m/s");
        /// <summary>
        /// A VelocityUnit object representing kilometers per second.
        /// </summary>
        public static readonly VelocityUnit KilometresPerSecond = GetUnit("km/s");
        /// <summary>
        /// A VelocityUnit object representing kilometers per hour.
        /// </summary>
        public static readonly VelocityUnit KilometresPerHour = GetUnit("km/h");
        /// <summary>
        /// A VelocityUnit object representing feet per second.
        /// </summary>
        public static readonly VelocityUnit FeetPerSecond = GetUnit("ft/s");
        /// <summary>
        /// A VelocityUnit object representing feet per minute.
        /// </summary>
        public static readonly VelocityUnit FeetPerMinute = GetUnit("ft/min");
        /// <summary>
        /// A VelocityUnit object representing miles per hour.
        /// </summary>
        public static readonly VelocityUnit MilesPerHour = GetUnit("mi/h");
        
        #endregion

        #region Convert
        /// <summary>
        /// Convert a figure between velocity units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, VelocityUnit from, VelocityUnit to)
        {
            if (from == null) throw new ArgumentNullException();
            if (to == null) throw new ArgumentNullException();
            // The length is converted directly and the time as 1 from-unit expressed in to-units,
            // then divided. For example, 1 km/h to m/s: 1000 m / 3600 = 0.2778.
            var convLength = Length.Convert(value, from.Length, to.Length);
            var convTime = Time.Convert(1.0, from.Time, to.Time);
            return convLength / convTime;
        }
        /// <summary>
        /// Convert a figure between velocity units.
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
    /// Defines a composite length per time unit.
    /// </summary>
    public sealed class VelocityUnit : IUnit
    {
        internal static string GetCompositeKey(LengthUnit length, TimeUnit time)
        {
            string denominatorKey = length.Key,
                   unitKey = time.Key;
            if (denominatorKey.Contains(" "))
                denominatorKey = '(' + denominatorKey + ')';
            if (unitKey.Contains(" "))
                unitKey = '(' + unitKey + ')';
            return denominatorKey + '/' + unitKey;
        }

        private LengthUnit length;
        private TimeUnit time;
        private string key;
        private double factor;
        /// <summary>
        /// Gets the key that identifies this unit. For example, the key for meters per second is "m/s".
        /// </summary>
        public string Key { get { return key; } }
        /// <summary>
        /// Gets the human-readable name of this unit. For example, the name for meters per second is "metres per second".
        /// </summary>
        public string Name { get { return length.Name + " per " + time.Name; } }
        /// <summary>
        /// Gets the human-readable, plural name of this unit. For example, the plural name for meters per second is "metres per second".
        /// </summary>
        public string PluralName { get { return length.PluralName + " per " + time.Name; } }
        /// <summary>
        /// Gets the symbol of the unit. This is often similar -- or identical -- to the unit key.
        /// </summary>
        public string Symbol
        {
            get
            {
                string lsym = this.length.Symbol,
                       tsym = this.time.Symbol;
                if (lsym.Contains(" "))
                    lsym = '(' + lsym + ')';
                if (tsym.Contains(" "))
                    tsym = '(' + tsym + ')';
                return lsym + '/' + tsym;
            }
        }
        /// <summary>
        /// Gets the numerator of the unit.
        /// </summary>
        public LengthUnit Length { get { return this.length; } }
        /// <summary>
        /// Gets the denominator of the unit.
        /// </summary>
        public TimeUnit Time { get { return this.time; } }
        /// <summary>
        /// Gets the factor, in terms of the base unit. This is used for unit conversion.
        /// </summary>
        internal double Factor { get { return factor; } }
        internal VelocityUnit(LengthUnit length, TimeUnit time)
        {
            this.key = GetCompositeKey(length, time);
            this.length = length;
            this.time = time;

            // Stored but not read by Convert.
            this.factor = length.Factor / time.Factor;
        }
        /// <summary>
        /// Returns a human-friendly string representing the unit.
        /// </summary>
        /// <returns>A human-friendly string representing the unit.</returns>
        public override string ToString()
        {
            return this.PluralName + " (" + this.Symbol + ")";
        }
        /// <summary>
        /// Compares this instance against another instance of the same type.
        /// </summary>
        /// <remarks>Unit comparisons are only ever performed by the unit key.</remarks>
        /// <param name="obj">The other instance to compare against.</param>
        /// <returns>True if both objects are the same type and have the same unit key.</returns>
        public override bool Equals(object obj)
        {
            VelocityUnit asu = obj as VelocityUnit;
            if (asu == null)
                return false;
            return this.key == asu.key;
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
