/*
 * Keeps a thread-safe registry of power units keyed by string, pre-filled with the watt and its
 * twenty prefixed multiples, and converts values through one numeric factor per unit. A key
 * missing from the registry is parsed as "energy/time" and resolved through Energy and Time. The
 * resulting composite unit is stored, so later lookups find it directly. The static fields depend
 * on declaration order: the map must exist before the named units are looked up, and those units
 * must exist before the commonUnits array is built.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Galmenix.Units
{
    #region Power

    /// <summary>
    /// A static class that provides common power units and basic unit conversion facilities.
    /// </summary>
    public static class Power
    {
        /// <summary>
        /// Declared first so its initializer runs before the named unit fields below, which call
        /// GetUnit and therefore read this map.
        /// </summary>
        private static readonly ConcurrentDictionary<string, PowerUnit> umap = InitUnitMap();

        #region Common Units

        /// <summary>
        /// Returns a list of commonly used units.
        /// </summary>
        public static IEnumerable<PowerUnit> CommonUnits => commonUnits;

        /// <summary>
        /// Common power unit: watt.
        /// </summary>
        public static readonly PowerUnit Watts = GetUnit("W");

        /// <summary>
        /// Common power unit: kilowatt.
        /// </summary>
        public static readonly PowerUnit Kilowatts = GetUnit("kW");

        /// <summary>
        /// Common power unit: megawatt.
        /// </summary>
        public static readonly PowerUnit Megawatts = GetUnit("MW");

        /// <summary>
        /// Common power unit: British thermal unit per hour.
        /// </summary>
        public static readonly PowerUnit BTUsPerHour = GetUnit("BTU/h");

        /// <summary>
        /// Common power unit: erg per second.
        /// </summary>
        public static readonly PowerUnit ErgsPerSecond = GetUnit("erg/s");

        /// <summary>
        /// Must follow the named unit fields in declaration order; placed earlier, it would capture
        /// their still-null values.
        /// </summary>
        private static readonly PowerUnit[] commonUnits = {
                BTUsPerHour,
                Watts,
                Kilowatts,
            };

        #endregion

        #region Unit Maps

        private static ConcurrentDictionary<string, PowerUnit> InitUnitMap()
        {
            var map = new ConcurrentDictionary<string, PowerUnit>();
            // The base watt is built from joules and seconds with multiplier 1, so its factor is
            // the joule factor divided by the second factor; every prefixed unit below scales this
            // same factor.
            var ubase = Define(map, "W", "W", "watt", "watts", Energy.Joules, Time.Seconds, 1);

            // Base is not passed as a prefix, since the watt entry above already fills that key.
            Define(map, MetricPrefix.Yotta, ubase);
            Define(map, MetricPrefix.Zetta, ubase);
            Define(map, MetricPrefix.Exa, ubase);
            Define(map, MetricPrefix.Peta, ubase);
            Define(map, MetricPrefix.Tera, ubase);
            Define(map, MetricPrefix.Giga, ubase);
            Define(map, MetricPrefix.Mega, ubase);
            Define(map, MetricPrefix.Kilo, ubase);
            Define(map, MetricPrefix.Hecto, ubase);
            Define(map, MetricPrefix.Deca, ubase);
            Define(map, MetricPrefix.Deci, ubase);
            Define(map, MetricPrefix.Centi, ubase);
            Define(map, MetricPrefix.Milli, ubase);
            Define(map, MetricPrefix.Micro, ubase);
            Define(map, MetricPrefix.Nano, ubase);
            Define(map, MetricPrefix.Pico, ubase);
            Define(map, MetricPrefix.Femto, ubase);
            Define(map, MetricPrefix.Atto, ubase);
            Define(map, MetricPrefix.Zepto, ubase);
            Define(map, MetricPrefix.Yocto, ubase);
            return map;
        }
        
        /// <summary>
        /// Writes through the indexer, so a repeated key replaces the earlier entry instead of
        /// throwing.
        /// </summary>
        private static PowerUnit Define(IDictionary<string, PowerUnit> map, string key, string symbol, string name, string plural, EnergyUnit energy, TimeUnit time, double factor)
        {
            PowerUnit u = new PowerUnit(key, symbol, name, plural, energy, time, factor);
            map[u.Key] = u;
            return u;
        }

        /// <summary>
        /// The prefixed unit takes its key, name, symbol and factor from the prefix and the base
        /// unit; for example, Kilo with base key "W" gives key "kW" and name "kilowatt".
        /// </summary>
        private static PowerUnit Define(IDictionary<string, PowerUnit> map, MetricPrefix prefix, PowerUnit ubase)
        {
            PowerUnit u = new PowerUnit(prefix, ubase);
            map[u.Key] = u;
            return u;
        }
        
        #endregion

        #region Unit Retrieval

        /// <summary>
        /// Gets power unit given an energy and time unit.
        /// </summary>
        public static PowerUnit GetUnit(EnergyUnit energy, TimeUnit time)
        {
            if (energy == null)
            {
                throw new ArgumentNullException("energy");
            }
            if (time == null)
            {
                throw new ArgumentNullException("time");
            }

            PowerUnit u;
            // Looks up the composite key first so that an existing unit, predefined or composite,
            // is reused.
            if (!umap.TryGetValue(PowerUnit.GetCompositeKey(energy, time), out u))
            {
                u = new PowerUnit(energy, time);
                // GetOrAdd returns whichever instance reached the map first, so threads racing on
                // the same key all end up with one object.
                u = umap.GetOrAdd(u.Key, u);
            }

            return u;
        }

        /// <summary>
        /// Gets power unit given a unit key.
        /// </summary>
        public static PowerUnit GetUnit(string key)
        {
            // Null becomes empty and surrounding whitespace is removed, so " kW " resolves like
            // "kW", while null, empty or blank keys throw ArgumentNullException.
            key = (key ?? "").Trim();
            if (key.Length == 0)
            {
                throw new ArgumentNullException("key", "Unit key cannot be null or empty.");
            }

            PowerUnit u;
            // Delegates to TryGetUnit, so both methods accept the same keys and register composite
            // units the same way.
            if (!TryGetUnit(key, out u))
            {
                throw new UnknownUnitException(key, "power");
            }
            return u;
        }

        /// <summary>
        /// Attempts to a unit given its key, returning false if an existing unit match could not be found.
        /// Note that this method will try to construct arbitrary composite units, but might fail even if TryGetUnit returns true.
        /// </summary>
        public static bool TryGetUnit(string key, out PowerUnit unit)
        {
            // The key is looked up exactly as given; unlike GetUnit, this method does no trimming.
            if (!umap.TryGetValue(key, out unit))
            {
                EnergyUnit eu;
                TimeUnit tu;

                // Splits at the first slash; a slash at position 0 or at the end leaves one side
                // empty, so the key is rejected, while "BTU/h" splits into "BTU" and "h".
                int i = key.IndexOf('/');
                if (i <= 0 || i >= key.Length - 1)
                {
                    return false;
                }
                else if (!Energy.TryGetUnit(key.Substring(0, i), out eu))
                {
                    return false;
                }
                else if (!Time.TryGetUnit(key.Substring(i + 1), out tu))
                {
                    return false;
                }
                
                // The stored key comes from GetCompositeKey and can differ from the text passed
                // in, for instance when a part contains a space and gets parenthesized.
                unit = new PowerUnit(eu, tu);
                unit = umap.GetOrAdd(unit.Key, unit);
            }

            return true;
        }
        #endregion

        #region Unit Conversion Methods
        public static double Convert(double value, PowerUnit from, PowerUnit to)
        {
            // Factors convert through a common reference: 5 in a unit with factor 2 is 10 in
            // reference terms, which is 2.5 in a unit with factor 4.
            return value * from.Factor / to.Factor;
        }
        public static double Convert(double value, string from, string to)
        {
            PowerUnit fromUnit = GetUnit(from);
            PowerUnit toUnit = GetUnit(to);
            return Convert(value, fromUnit, toUnit);
        }
        #endregion
    }
    #endregion

    #region PowerUnit

    /// <summary>
    /// Provides a thread safe power unit.
    /// </summary>
    public sealed class PowerUnit : IUnit
    {
        private EnergyUnit energy;
        private TimeUnit time;
        private string key;
        private string symbol;
        private string name;
        private string plural;

        private double factor;

        public string Key => key;

        /// <summary>
        /// Named units return their stored names; composite units leave them null and build them
        /// from the energy and time parts, with the time part kept singular in PluralName.
        /// </summary>
        public string Name => name ?? energy.Name + " per " + time.Name;
        public string PluralName => plural ?? energy.PluralName + " per " + time.Name;

        /// <summary>
        /// A null name marks a unit made by the energy/time constructor, since that constructor is
        /// the only one that leaves name unset.
        /// </summary>
        internal bool IsComposite => name == null;

        public string Symbol
        {
            get
            {
                // Named and prefixed units return their stored symbol; composite units join the
                // part symbols with a slash.
                if (symbol != null)
                {
                    return symbol;
                }
                var es = energy.Symbol;
                var ts = time.Symbol;
                if (es.Contains(" "))
                {
                    es = "(" + es + ")";
                }
                if (ts.Contains(" "))
                {
                    ts = "(" + ts + ")";
                }
                return es + "/" + ts;
            }
        }

        public EnergyUnit Energy => energy;
        public TimeUnit Time => time;

        internal double Factor => factor;

        internal PowerUnit(EnergyUnit energy, TimeUnit time)
        {
            this.key = GetCompositeKey(energy, time);
            this.energy = energy;
            this.time = time;
            // The factor of energy per time is the energy factor divided by the time factor, for
            // example 6 / 2 = 3.
            this.factor = energy.Factor / time.Factor;
        }

        internal PowerUnit(string key, string symbol, string name, string plural, EnergyUnit energy, TimeUnit time, double factor)
        {
            this.key = key;
            this.symbol = symbol;
            this.name = name;
            this.plural = plural;
            this.energy = energy;
            this.time = time;
            // The extra multiplier scales the energy/time ratio, so a named unit can differ from
            // its plain composite by a constant.
            this.factor = energy.Factor / time.Factor * factor;
        }

        internal PowerUnit(MetricPrefix prefix, PowerUnit ubase)
        {
            var pname = Metric.GetName(prefix);

            this.key = Metric.GetKey(prefix) + ubase.Key;
            this.name = pname + ubase.Name;
            this.plural = pname + ubase.PluralName;
            this.symbol = Metric.GetSymbol(prefix) + ubase.Symbol;
            // Scale(1, prefix, Base) gives the prefix's multiplier relative to no prefix, which
            // then multiplies the base unit's factor.
            this.factor = Metric.Scale(1, prefix, MetricPrefix.Base) * ubase.Factor;
        }

        internal static string GetCompositeKey(EnergyUnit energy, TimeUnit time)
        {
            string ek = energy.Key, tk = time.Key;
            // Parts containing a space are wrapped in parentheses, so the slash still clearly
            // separates energy from time.
            if (ek.Contains(" "))
            {
                ek = "(" + ek + ")";
            }
            if (tk.Contains(" "))
            {
                tk = "(" + tk + ")";
            }
            return ek + "/" + tk;
        }

        public override string ToString()
        {
            return PluralName + " (" + Symbol + ")";
        }

        public override bool Equals(object obj)
        {
            PowerUnit other = obj as PowerUnit;
            if (other == null)
            {
                return false;
            }

            // Equality and hashing use only the key, so two separately built instances with the
            // same key compare equal.
            return key == other.key;
        }

        public override int GetHashCode()
        {
            return key.GetHashCode();
        }
    }

    #endregion
}
