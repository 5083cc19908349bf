using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Galmenix.Units
{
    /// <summary>
    /// Defines and converts volume units.
    /// </summary>
    public static class Volume
    {
        /// <summary>
        /// Holds the predefined imperial, US and metric units. Cubed-length units such as "ft^3"
        /// are added lazily.
        /// </summary>
        private static readonly ConcurrentDictionary<string, VolumeUnit> umap = InitUnitMap();
        private static ConcurrentDictionary<string, VolumeUnit> InitUnitMap()
        {
            // Every factor is expressed in cubic metres. A litre is therefore 0.001, so 1 gal, US
            // at 0.003785411784, is 3.785 L.
            var map = new ConcurrentDictionary<string, VolumeUnit>();
            // IMPERIAL
            Define(map, "gal [IP]", "gal", "gallon", "gallons", 0.004546092);
            // Imperial units carry a " [IP]" key suffix because the US entries below reuse the
            // bare keys "gal", "qt" and so on. Their Symbol is identical to the US one, so only
            // the key tells them apart.
            Define(map, "qt [IP]", "qt", "quart", "quarts", 0.001136523);
            Define(map, "pt [IP]", "pt", "pint", "pints", 0.0005682615);
            Define(map, "gi [IP]", "gi", "gill", "gills", 0.000142065375);
            Define(map, "fl oz [IP]", "fl oz", "fluid ounce", "fluid ounces", 2.8413075e-05);
            // US
            Define(map, "gal", "gal", "gallon", "gallons", 0.003785411784);
            Define(map, "qt", "qt", "quart", "quarts", 0.000946352946);
            Define(map, "pt", "pt", "pint", "pints", 0.000473176473);
            Define(map, "gi", "gi", "gill", "gills", 0.00011829411825);
            Define(map, "fl oz", "fl oz", "fluid ounce", "fluid ounces", 2.95735295625e-05);
            Define(map, "cp", "cp", "cup", "cups", 0.0002365882365);
            Define(map, "Tbsp", "Tbsp", "tablespoon", "tablespoons", 1.478676478125e-05);
            Define(map, "tsp", "tsp", "teaspoon", "teaspoons", 4.92892159375e-06);
            // METRIC
            var liter = Define(map, "L", "L", "litre", "litres", 0.001);
            Define(map, MetricPrefix.Yotta, liter);
            Define(map, MetricPrefix.Zetta, liter);
            Define(map, MetricPrefix.Exa, liter);
            Define(map, MetricPrefix.Peta, liter);
            Define(map, MetricPrefix.Tera, liter);
            Define(map, MetricPrefix.Giga, liter);
            Define(map, MetricPrefix.Mega, liter);
            Define(map, MetricPrefix.Kilo, liter);
            Define(map, MetricPrefix.Hecto, liter);
            Define(map, MetricPrefix.Deca, liter);
            Define(map, MetricPrefix.Deci, liter);
            Define(map, MetricPrefix.Centi, liter);
            Define(map, MetricPrefix.Milli, liter);
            Define(map, MetricPrefix.Micro, liter);
            Define(map, MetricPrefix.Nano, liter);
            Define(map, MetricPrefix.Pico, liter);
            Define(map, MetricPrefix.Femto, liter);
            Define(map, MetricPrefix.Atto, liter);
            Define(map, MetricPrefix.Zepto, liter);
            Define(map, MetricPrefix.Yocto, liter);
            return map;
        }
        private static VolumeUnit Define(IDictionary<string, VolumeUnit> map, MetricPrefix prefix, VolumeUnit ubase)
        {
            var unit = new VolumeUnit(prefix, ubase);
            map[unit.Key] = unit;
            return unit;
        }
        private static VolumeUnit Define(IDictionary<string, VolumeUnit> map, string key, string abbr, string name, string plural, double factor)
        {
            var unit = new VolumeUnit(key, abbr, name, plural, factor);
            map[unit.Key] = unit;
            return unit;
        }

        /// <summary>
        /// Gets the requested volume unit by it's 'key'. If the requested unit is a volume built on known length units (cubed), it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given volume unit. This should mirror the symbol of the unit: m³, cm³, L, mL, etc.</param>
        /// <returns>The volume unit associated with the 'key'.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the provided 'key' is null.</exception>
        /// <exception cref="UnknownUnitException">Thrown if the provided 'key' doesn't match any known units.</exception>
        public static VolumeUnit GetUnit(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            VolumeUnit unit;
            if (umap.TryGetValue(key, out unit))
                return unit;

            if (!key.EndsWith("^3"))
                throw new UnknownUnitException(key, "volume");
            // Strips "^3" and looks up the remaining length. An unknown length throws
            // UnknownUnitException from the Length type, not from the volume type.
            key = key.Substring(0, key.Length - 2);
            unit = new VolumeUnit(Length.GetUnit(key));
            // The cached key is rebuilt from the length's own key plus "^3", so it equals the
            // input only if the length key matches exactly.
            return umap.GetOrAdd(unit.Key, unit);
        }
        /// <summary>
        /// Gets the requested volume unit by providing it's associated length unit. If the unit has not been constructed before, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="length">The length unit of which the volume is a cube.</param>
        /// <returns>The volume unit associated with the provided length.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the provided 'length' is null.</exception>
        /// <remarks>The length unit provided is cubed, just like when you use the regular volume accessor and provide a string such as "ft^3".</remarks>
        public static VolumeUnit GetUnit(LengthUnit length)
        {
            if (length == null)
                throw new ArgumentNullException("length");
            VolumeUnit unit;
            if (umap.TryGetValue(VolumeUnit.GetCompositeKey(length), out unit))
                return unit;

            unit = new VolumeUnit(length);
            return umap.GetOrAdd(unit.Key, unit);
        }
        /// <summary>
        /// Gets the requested volume unit by it's 'key'. If the requested unit is a volume built on known length units (cubed), it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given volume unit. This should mirror the symbol of the unit: m³, cm³, L, mL, etc.</param>
        /// <param name="unit">The volume unit associated with the 'key'.</param>
        /// <returns>True if the volume is a known unit, or was built from a known, cubed length unit.</returns>
        public static bool TryGetUnit(string key, out VolumeUnit unit)
        {
            // Unlike GetUnit, this trims the key, and it throws on a null or empty key instead of
            // returning false.
            key = (key + "").Trim();
            if (key.Length == 0)
                throw new ArgumentNullException("key", "Unit key cannot be null or empty.");
            if (!umap.TryGetValue(key, out unit))
            {
                // may be a dynamically composited unit
                if (!key.EndsWith("^3"))
                    return false;
                key = key.Substring(0, key.Length - 2);

                // try to stitch together a unit
                LengthUnit len;
                if (!Length.TryGetUnit(key, out len))
                    return false;

                unit = new VolumeUnit(len);
                unit = umap.GetOrAdd(unit.Key, unit);
            }
            return true;
        }

        /// <summary>
        /// A VolumeUnit object representing cubic meters.
        /// </summary>
        public static readonly VolumeUnit CubicMeters = GetUnit("m^3");
        /// <summary>
        /// A VolumeUnit object representing cubic centimeters.
        /// </summary>
        public static readonly VolumeUnit CubicCentimeters = GetUnit("cm^3");
        /// <summary>
        /// A VolumeUnit object representing cubic feet.
        /// </summary>
        public static readonly VolumeUnit CubicFeet = GetUnit("ft^3");
        /// <summary>
        /// A VolumeUnit object representing cubic inches.
        /// </summary>
        public static readonly VolumeUnit CubicInches = GetUnit("in^3");
        /// <summary>
        /// A VolumeUnit object representing liters.
        /// </summary>
        public static readonly VolumeUnit Liters = GetUnit("L");
        /// <summary>
        /// A VolumeUnit object representing deciliters.
        /// </summary>
        public static readonly VolumeUnit Deciliters = GetUnit("dL");
        /// <summary>
        /// A VolumeUnit object representing milliliters.
        /// </summary>
        public static readonly VolumeUnit Milliliters = GetUnit("mL");
        /// <summary>
        /// A VolumeUnit object representing US gallons.
        /// </summary>
        public static readonly VolumeUnit Gallons = GetUnit("gal");
        /// <summary>
        /// A VolumeUnit object representing US fluid ounces.
        /// </summary>
        public static readonly VolumeUnit FluidOunces = GetUnit("fl oz");
        /// <summary>
        /// A VolumeUnit object representing US cups.
        /// </summary>
        public static readonly VolumeUnit Cups = GetUnit("cp");
        /// <summary>
        /// A VolumeUnit object representing US tablespoons.
        /// </summary>
        public static readonly VolumeUnit Tablespoons = GetUnit("Tbsp");
        /// <summary>
        /// A VolumeUnit object representing US teaspoons.
        /// </summary>
        public static readonly VolumeUnit Teaspoons = GetUnit("tsp");

        #region Convert

        /// <summary>
        /// Convert a figure between volume units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, VolumeUnit from, VolumeUnit to)
        {
            return value * from.Factor / to.Factor;
        }
        /// <summary>
        /// Convert a figure between volume units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit key of the unit to convert from.</param>
        /// <param name="to">The unit key of the unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, string from, string to)
        {
            return Convert(value, Volume.GetUnit(from), Volume.GetUnit(to));
        }

        #endregion
    }
    /// <summary>
    /// Defines a volume unit.
    /// </summary>
    public sealed class VolumeUnit : IUnit
    {
        private double factor;
        private string key;
        private string name;
        private string plural;
        private string abbr;
        /// <summary>
        /// Gets the key that identifies this unit. For example, the key for cubic meters, also known as kilolitres, is "m^3".
        /// </summary>
        public string Key { get { return key; } }
        /// <summary>
        /// Gets the human-readable name of this unit. For example, the name for cubic meters is "cubic metre".
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// Gets the human-readable, plural name of this unit. For example, the plural name for cubic meters is "cubic metres".
        /// </summary>
        public string PluralName { get { return plural; } }
        /// <summary>
        /// Gets the symbol of the unit, where different from the unit key. For example, the symbol for cubic meters is "m³" while the unit key is "m^3".
        /// </summary>
        public string Symbol { get { return abbr; } }
        /// <summary>
        /// Gets the factor, in terms of the base unit. This is used for unit conversion.
        /// </summary>
        internal double Factor { get { return factor; } }
        internal VolumeUnit(string key, string abbr, string name, string plural, double factor)
        {
            this.key = key;
            this.name = name;
            this.plural = plural;
            this.abbr = abbr;
            this.factor = factor;
        }
        /// <summary>
        /// This uses Metric.GetSymbol for the key, whereas TimeUnit uses Metric.GetKey. The lookups
        /// "dL" and "mL" depend on the symbol form.
        /// </summary>
        internal VolumeUnit(MetricPrefix prefix, VolumeUnit ubase)
        {
            string symbol = Metric.GetSymbol(prefix),
                   name = Metric.GetName(prefix);

            this.key = symbol + ubase.Key;
            this.name = name + ubase.Name;
            this.plural = name + ubase.PluralName;
            this.abbr = symbol + ubase.Symbol;
            // For example, if the milli scale is 0.001, then mL has a factor of 0.001 * 0.001 =
            // 1e-6 m³.
            this.factor = Metric.Scale(1, prefix, MetricPrefix.Base) * ubase.Factor;
        }
        internal VolumeUnit(LengthUnit ubase)
        {
            this.key = VolumeUnit.GetCompositeKey(ubase);
            this.name = "cubic " + ubase.Name;
            this.plural = "cubic " + ubase.PluralName;
            this.abbr = ubase.Symbol + "³";
            this.factor = ubase.Factor;

            // Cubes the length factor. For example, ft at 0.3048 m gives 0.3048³ = 0.0283168 m³.
            this.factor *= this.factor * this.factor;
        }

        /// <summary>
        /// Must match the key built in GetUnit(string), so that a lookup by LengthUnit finds units
        /// that were first created from a string key.
        /// </summary>
        internal static string GetCompositeKey(LengthUnit ubase)
        {
            return ubase.Key + "^3";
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
            VolumeUnit asu = obj as VolumeUnit;
            if (asu == null)
                return false;
            return this.key == asu.Key;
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
