using System;
using System.Collections.Generic;

namespace Galmenix.Units
{
    /// <summary>
    /// Provides common, standard or prominent temperature units and
    /// functions for working with them.
    /// </summary>
    public sealed class TemperatureUnit: IUnit
    {
        private double      factor;
        private double      scale;
        private double      offset;
        private string      key;
        private string      name;
        private string      plural;
        private string      symbol;

        /// <summary>
        /// Gets the unique, invariant key that identifies the unit.
        /// </summary>
        public string Key => key;

        /// <summary>
        /// Gets the name of the unit (e.g. "degree Celsius").
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Gets the plural name of the unit (e.g. "degrees Celsius").
        /// </summary>
        public string PluralName => plural;

        /// <summary>
        /// Gets the symbol or abbreviation for the unit (e.g. "°C").
        /// </summary>
        public string Symbol => symbol;

        internal double Factor => factor;
        internal double Scale => scale;
        internal double Offset => offset;

        internal TemperatureUnit(string key,
            string symbol, string name, string plural,
            double scale, double offset)
        {
            this.key = key;
            this.name = name;
            this.plural = plural;
            this.symbol = symbol;
            // Named units have no metric multiplier; only the prefixed constructor sets factor to
            // anything other than 1.
            this.factor = 1;
            this.scale = scale;
            this.offset = offset;
        }

        internal TemperatureUnit(MetricPrefix prefix, TemperatureUnit ubase)
        {
            var pname = Metric.GetName(prefix);

            this.key = Metric.GetKey(prefix) + ubase.Key;
            this.name = pname + ubase.Name;
            this.plural = pname + ubase.PluralName;
            this.symbol = Metric.GetSymbol(prefix) + ubase.Symbol;

            // Prefixed units keep the base unit's scale and offset and only add a multiplier. This
            // means 1 mK = 0.001 K.
            this.factor = Metric.Scale(1, prefix, MetricPrefix.Base);
            this.scale = ubase.scale;
            this.offset = ubase.offset;
        }

        /// <summary>
        /// Returns a String representation of the unit, i.e. the plural name and the symbol.
        /// </summary>
        public override string ToString()
        {
            return plural + " (" + symbol + ")";
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Unit.
        /// </summary>
        public override bool Equals(object obj)
        {
            var u = obj as TemperatureUnit;
            if (u == null) return false;

            return (key == u.key);
        }

        /// <summary>
        /// Returns the hash code for the current unit.
        /// </summary>
        public override int GetHashCode()
        {
            return key.GetHashCode();
        }
    }

    /// <summary>
    /// Provides common, standard or prominent temperature units and
    /// functions for working with them.
    /// </summary>
    public static class Temperature
    {
        /// <summary>
        /// A plain Dictionary is enough here, because it is filled only in the static constructor
        /// and only read afterwards.
        /// </summary>
        private static readonly Dictionary<string, TemperatureUnit> umap = 
                    new Dictionary<string,TemperatureUnit>();

        /// <summary>
        /// Gets the Kelvin (K), the base SI temperature unit.
        /// </summary>
        public static readonly TemperatureUnit Kelvin;

        /// <summary>
        /// Gets the degree Celsius (°C).
        /// </summary>
        public static readonly TemperatureUnit Celsius;

        /// <summary>
        /// Gets the degree Fahrenheit (°F).
        /// </summary>
        public static readonly TemperatureUnit Fahrenheit;

        /// <summary>
        /// Gets the degree Rankine (°R).
        /// </summary>
        public static readonly TemperatureUnit Rankine;

        private static readonly TemperatureUnit[] commonUnits;

        static Temperature()
        {
            Kelvin = DU("K", "K", "kelvin", "kelvins", 1, 0);
            // In Convert, offset is added before scale is applied, so it is in the unit's own
            // degrees: (0 °C + 273.15) × 1 = 273.15 K.
            Celsius = DU("degC", "°C", "degree Celsius", "degrees Celsius", 1, 273.15);
            Rankine = DU("degR", "°R", "degree Rankine", "degrees Rankine", 5.0 / 9, 0);
            // Fahrenheit: (32 + 459.67) × 5/9 = 273.15 K.
            Fahrenheit = DU("degF", "°F", "degree Fahrenheit", "degrees Fahrenheit", 5.0 / 9, 459.67);
            commonUnits = new[] { Fahrenheit, Celsius, Rankine, Kelvin };

            DU(MetricPrefix.Yotta, Kelvin);
            DU(MetricPrefix.Zetta, Kelvin);
            DU(MetricPrefix.Exa, Kelvin);
            DU(MetricPrefix.Peta, Kelvin);
            DU(MetricPrefix.Tera, Kelvin);
            DU(MetricPrefix.Giga, Kelvin);
            DU(MetricPrefix.Mega, Kelvin);
            DU(MetricPrefix.Kilo, Kelvin);
            DU(MetricPrefix.Hecto, Kelvin);
            DU(MetricPrefix.Deca, Kelvin);
            DU(MetricPrefix.Deci, Kelvin);
            DU(MetricPrefix.Centi, Kelvin);
            DU(MetricPrefix.Milli, Kelvin);
            DU(MetricPrefix.Micro, Kelvin);
            DU(MetricPrefix.Nano, Kelvin);
            DU(MetricPrefix.Pico, Kelvin);
            DU(MetricPrefix.Femto, Kelvin);
            DU(MetricPrefix.Atto, Kelvin);
            DU(MetricPrefix.Zepto, Kelvin);
            DU(MetricPrefix.Yocto, Kelvin);
        }

        private static TemperatureUnit DU(MetricPrefix prefix, TemperatureUnit ubase)
        {
            var u = new TemperatureUnit(prefix, ubase);
            umap[u.Key] = u;
            return u;
        }
        private static TemperatureUnit DU(string key, string abbr, string name, string plural, double scale, double offset)
        {
            var u = new TemperatureUnit(key, abbr, name, plural, scale, offset);
            umap[u.Key] = u;
            return u;
        }

        /// <summary>
        /// Gets an enumerable collection of the common or prominent temperature units.
        /// </summary>
        public static IEnumerable<TemperatureUnit> CommonUnits => commonUnits;

        /// <summary>
        /// Returns the unit identified by the specified unique unit key.
        /// </summary>
        /// <param name="key">The unique, invariant key identifying the unit, ex. K, degC, degF.
        /// Throws an exception if no unit exists with the specified key.</param>
        /// <returns></returns>
        public static TemperatureUnit GetUnit(string key)
        {
            TemperatureUnit unit;
            if (!TryGetUnit(key, out unit))
                throw new UnknownUnitException(key, "temperature");

            return unit;
        }

        /// <summary>
        /// If there's a unit identified by the specified unique unit key,
        /// sets unit to the unit and returns true.
        /// </summary>
        /// <param name="key">The unique, invariant key identifying the unit, ex. K, degC, degF</param>
        public static bool TryGetUnit(string key, out TemperatureUnit unit)
        {
            if (key == null) throw new ArgumentNullException("key");
            return umap.TryGetValue(key, out unit);
        }

        /// <summary>
        /// Converts a temperature value from one unit to another.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="from">Unit of temperature represented by the value.</param>
        /// <param name="to">Desired unit of temperature after conversion.</param>
        /// <returns>The temperature value in the desired units.</returns>
        public static double Convert(double value, TemperatureUnit from, TemperatureUnit to)
        {
            if (from == null) throw new ArgumentNullException("from");
            if (to == null) throw new ArgumentNullException("to");

            if (from == to)
                return value;

            // The value goes from the source unit to kelvin and then back out to the target unit.
            // For example, 100 °C → (100 + 273.15) × 1 = 373.15 K → 373.15 × 9/5 − 459.67 = 212
            // °F.
            return (((((value * from.Factor) + from.Offset) * from.Scale) / to.Scale) - to.Offset) / to.Factor;
        }

        /// <summary>
        /// Converts a temperature value from one unit to another using string keys to identify the units.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="from">Key identifying the unit of temperature represented by the value.</param>
        /// <param name="to">Key identifying the desired unit of temperature after conversion.</param>
        /// <returns>The temperature value in the desired units.</returns>
        public static double Convert(double value, string from, string to)
        {
            var ufrom = GetUnit(from);
            var uto = GetUnit(to);
            return Convert(value, ufrom, uto);
        }

        /// <summary>
        /// Converts a difference in temperature value, such as a temperature change or uncertainty, from one unit to another.
        /// </summary>
        /// <param name="value">Difference in temperature to convert.</param>
        /// <param name="from">Unit of temperature represented by the value.</param>
        /// <param name="to">Desired unit of temperature after conversion.</param>
        /// <returns>The difference in temperature value in the desired units.</returns>
        public static double ConvertDifference(double value, TemperatureUnit from, TemperatureUnit to)
        {
            // Subtracting the converted zero cancels the offsets, leaving only the ratio of degree
            // sizes. So 10 °C → (50 − 32) = 18 °F.
            return Convert(value, from, to) - Convert(0, from, to);
        }

        /// <summary>
        /// Converts a difference in temperature value, such as a temperature change or uncertainty, from one unit to another
        /// using string keys to identify the units.
        /// </summary>
        /// <param name="value">Difference in temperature to convert.</param>
        /// <param name="from">Key identifying the unit of temperature represented by the value.</param>
        /// <param name="to">Key identifying the desired unit of temperature after conversion.</param>
        /// <returns>The difference in temperature value in the desired units.</returns>
        public static double ConvertDifference(double value, string from, string to)
        {
            var ufrom = GetUnit(from);
            var uto = GetUnit(to);
            return ConvertDifference(value, ufrom, uto);
        }
    }
}
