using System;
using System.Collections.Concurrent;

namespace Galmenix.Units
{
    /// <summary>
    /// Provides common, standard or prominent thermal conductivity units and
    /// functions for working with them.
    /// </summary>
    public sealed class ThermalConductivityUnit: IUnit
    {
        private PowerUnit           power;
        private LengthUnit          length;
        private TemperatureUnit     temperature;
        private string              key;
        private string              symbol;
        private string              name;
        private string              plural;

        /// <summary>
        /// Gets the unique, invariant key that identifies the unit.
        /// </summary>
        public string Key => key;

        /// <summary>
        /// Gets the name of the unit (e.g. "watt per meter kelvin").
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Gets the plural name of the unit (e.g. "watts per meter kelvin").
        /// </summary>
        public string PluralName => plural;

        /// <summary>
        /// Gets the symbol or abbreviation for the unit (e.g. "W/(m·K)").
        /// </summary>
        public string Symbol => symbol;

        /// <summary>
        /// Gets the power unit upon which the current thermal conductivity is based.
        /// </summary>
        public PowerUnit Power => power;

        /// <summary>
        /// Gets the length unit the current unit of thermal conductivity refers to.
        /// </summary>
        public LengthUnit Length => length;

        /// <summary>
        /// Gets the temperature unit the current unit of thermal conductivity refers to.
        /// </summary>
        public TemperatureUnit Temperature => temperature;

        internal ThermalConductivityUnit(PowerUnit power, LengthUnit length, 
            TemperatureUnit temperature)
        {
            this.power = power;
            this.length = length;
            this.temperature = temperature;

            this.key = ThermalConductivityUnit.GetCompositeKey(power, length, temperature);

            // A composite power such as BTU/h is expanded so its time unit joins the denominator.
            // The name then has no "per" added, because the composite power name is assumed to
            // contain it already.
            if (power.IsComposite)
            {
                symbol = power.Energy.Symbol + "/(" + power.Time.Symbol + "·";
                name = power.Name;
                plural = power.PluralName;
            }
            else
            {
                symbol = power.Symbol + "/(";
                name = power.Name + " per ";
                plural = power.PluralName + " per ";
            }
            symbol += length.Symbol + "·" + temperature.Symbol + ")";
            name += length.Name + " " + temperature.Name;
            // Only the power part is pluralised, giving "watts per meter kelvin".
            plural += length.Name + " " + temperature.Name;
        }

        internal static string GetCompositeKey(PowerUnit power, LengthUnit length, TemperatureUnit temperature)
        {
            string pkey;
            var nkey = length.Key;
            if (nkey.Contains(" ")) nkey = "(" + nkey + ")";
            var tkey = temperature.Key;
            if (tkey.Contains(" ")) tkey = "(" + tkey + ")";

            if (power.IsComposite)
            {
                var ekey = power.Energy.Key;
                if (ekey.Contains(" ")) ekey = "(" + ekey + ")";
                var akey = power.Time.Key;
                if (akey.Contains(" ")) akey = "(" + akey + ")";

                // For a composite power the time key joins the parenthesised denominator, e.g.
                // "BTU/(h-ft-degF)", which TryGetUnit parses as three parts.
                pkey = ekey + "/(" + akey + "-";
            }
            else
            {
                var wkey = power.Key;
                if (wkey.Contains(" ")) wkey = "(" + wkey + ")";

                pkey = wkey + "/(";
            }

            pkey = pkey + nkey + "-" + tkey + ")";
            return pkey;
        }

        internal double ToWattsPerMetreKelvin(double value)
        {
            // convert value to watts
            value = Galmenix.Units.Power.Convert(value, this.power, Galmenix.Units.Power.Watts);

            // convert a single unit of length and temperature to meters/kelvin
            var cm = Galmenix.Units.Length.Convert(1, this.length, Galmenix.Units.Length.Meters);
            // A difference is used rather than a point conversion, because the unit refers to a
            // degree step. 1 °F gives 5/9 K; a point conversion would give about 255.9 K.
            var ck = Galmenix.Units.Temperature.ConvertDifference(1, this.temperature, Galmenix.Units.Temperature.Kelvin);

            // Per metre and per kelvin sit in the denominator, so dividing by the sizes of one
            // length and one temperature step gives W/(m·K).
            return value / (cm * ck);
        }

        internal double FromWattsPerMetreKelvin(double value)
        {
            // convert watts to unit
            value = Galmenix.Units.Power.Convert(value, Galmenix.Units.Power.Watts, this.power);

            // convert a single unit of length and temperature to meters/kelvin
            var cm = Galmenix.Units.Length.Convert(1, this.length, Galmenix.Units.Length.Meters);
            var ck = Galmenix.Units.Temperature.ConvertDifference(1, this.temperature, Galmenix.Units.Temperature.Kelvin);

            // This is the inverse of ToWattsPerMetreKelvin. The denominator sizes multiply back in
            // after the power is converted.
            return value * (cm * ck);
        }

        /// <summary>
        /// Returns a String representation of the unit, i.e. the plural name and the symbol.
        /// </summary>
        public override string ToString()
        {
            return PluralName + " (" + Symbol + ")";
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Unit.
        /// </summary>
        public override bool Equals(object obj)
        {
            var u = obj as ThermalConductivityUnit;
            if (u == null) return false;

            return (key == u.Key);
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
    /// Provides common, standard or prominent thermal conductivity units and
    /// functions for working with them.
    /// </summary>
    public static class ThermalConductivity
    {
        /// <summary>
        /// The map must be initialised before the public fields below, which look units up through
        /// it in textual order.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ThermalConductivityUnit>
                umap = InitUnitMap();

        /// <summary>
        /// Gets the metric base unit of thermal conductivity, which is watts per meter Kelvin (W/(m-K)).
        /// </summary>
        public static readonly ThermalConductivityUnit WattsPerMeterKelvin = GetUnit("W/(m-K)");

        /// <summary>
        /// Gets BTUs per hour foot degree Fahrenheit (BTU/(h-ft-degF)).
        /// </summary>
        public static readonly ThermalConductivityUnit BTUsPerHourFootDegreeFahrenheit = GetUnit("BTU/(h-ft-degF)");

        private static ConcurrentDictionary<string, ThermalConductivityUnit> InitUnitMap()
        {
            var map = new ConcurrentDictionary<string, ThermalConductivityUnit>();
            // The map starts empty; every unit, including the two public fields, is parsed from
            // its key and cached on first request.
            return map;
        }

        /// <summary>
        /// Returns the unit identified by the specified unique unit key.
        /// </summary>
        /// <param name="key">The unique, invariant key identifying the unit, I.e. W/(m-K) or BTU/(h-ft-degF)
        /// Throws an exception if no unit exists with the specified key,
        /// or if the key cannot be parsed as expected.</param>
        public static ThermalConductivityUnit GetUnit(string key)
        {
            key = (key ?? "").Trim();
            if (key.Length == 0)
                throw new ArgumentNullException("key", "Unit key cannot be null or empty.");

            ThermalConductivityUnit unit;
            if (!TryGetUnit(key, out unit))
                throw new UnknownUnitException(key, "thermal conductivity");

            return unit;
        }

        /// <summary>
        /// If there's a unit identified by the specified unique unit key, sets unit to the unit and returns true.
        /// </summary>
        /// <param name="key">The unique, invariant key identifying the unit,
        /// such as "W/(m-K)" or "BTU/(h-ft-degF)".  Throws an exception if the key cannot be parsed as expected.</param>
        public static bool TryGetUnit(string key, out ThermalConductivityUnit unit)
        {
            key = (key ?? "").Trim();
            if (key.Length == 0)
                throw new ArgumentNullException("key", "Unit key cannot be null or empty.");

            if (!umap.TryGetValue(key, out unit))
            {
                PowerUnit pscalar;
                LengthUnit nscalar;
                TemperatureUnit tscalar;

                // The first "/" separates the power or energy key from the denominator, so a power
                // key that itself contains "/" makes this parse fail.
                var di = key.IndexOf('/');
                if (di <= 0 || di >= key.Length - 1)
                {
                    unit = null;
                    return false;
                }

                var pkey = key.Substring(0, di);
                var pkey2 = key.Substring(di+1);
                // Parentheses around the denominator are optional, so "W/(m-K)" and "W/m-K" parse
                // to the same unit.
                if (pkey2.StartsWith("(") && pkey2.EndsWith(")"))
                    pkey2 = pkey2.Substring(1, pkey2.Length - 2);

                var pks = pkey2.Split('-');
                // Two parts means a power over length and temperature; three means energy over
                // time, length and temperature.
                if (pks.Length == 2)
                {
                    if (!Power.TryGetUnit(pkey, out pscalar))
                    {
                        unit = null;
                        return false;
                    }
                    if (!Length.TryGetUnit(pks[0], out nscalar))
                    {
                        unit = null;
                        return false;
                    }
                    if (!Temperature.TryGetUnit(pks[1], out tscalar))
                    {
                        unit = null;
                        return false;
                    }
                }
                else if (pks.Length == 3)
                {
                    EnergyUnit escalar;
                    if (!Energy.TryGetUnit(pkey, out escalar))
                    {
                        unit = null;
                        return false;
                    }
                    TimeUnit ascalar;
                    if (!Time.TryGetUnit(pks[0], out ascalar))
                    {
                        unit = null;
                        return false;
                    }
                    if (!Length.TryGetUnit(pks[1], out nscalar))
                    {
                        unit = null;
                        return false;
                    }
                    if (!Temperature.TryGetUnit(pks[2], out tscalar))
                    {
                        unit = null;
                        return false;
                    }

                    pscalar = Power.GetUnit(escalar, ascalar);
                }
                else
                {
                    // A wrong count of "-" parts throws, unlike the other parse failures, which
                    // return false. This holds even inside TryGetUnit.
                    throw new UnknownUnitException(key, "thermal conductivity");
                }

                unit = new ThermalConductivityUnit(pscalar, nscalar, tscalar);
                // GetOrAdd returns the first instance stored under this key, so threads racing on
                // the same key share one unit.
                unit = umap.GetOrAdd(unit.Key, unit);
            }

            return true;
        }

        /// <summary>
        /// Returns a unit of thermal conductivity based on the specified power, length and temperature (e.g. W/(m-K), which is Power.Watts/(Length.Meters-Temperature.Kelvin)).
        /// </summary>
        public static ThermalConductivityUnit GetUnit(PowerUnit power, LengthUnit length, TemperatureUnit temperature)
        {
            ThermalConductivityUnit unit;
            if (!umap.TryGetValue(ThermalConductivityUnit.GetCompositeKey(power, length, temperature), out unit))
            {
                unit = new ThermalConductivityUnit(power, length, temperature);
                unit = umap.GetOrAdd(unit.Key, unit);
            }

            return unit;
        }

        /// <summary>
        /// Converts a value from one unit of thermal conductivity to another.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="from">Unit of thermal conductivity associated with the value</param>
        /// <param name="to">Desired unit of thermal conductivity</param>
        /// <returns>The value as expressed in the desired unit of thermal conductivity.</returns>
        public static double Convert(double value, ThermalConductivityUnit from, ThermalConductivityUnit to)
        {
            if (from == null) throw new ArgumentNullException("from");
            if (to == null) throw new ArgumentNullException("to");

            // The value is converted through the base unit W/(m·K), so any pair of units needs
            // only the two one-way conversions.
            return to.FromWattsPerMetreKelvin(from.ToWattsPerMetreKelvin(value));
        }

        /// <summary>
        /// Converts a value from one unit of thermal conductivity to another, using string keys to identify the units (e.g. Watts per meter-Kelvin to BTUs per hour foot degree Fahrenheit).
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="from">Key identifying the unit of thermal conductivity associated with the value.</param>
        /// <param name="to">Key identifying the desired unit of thermal conductivity after conversion.</param>
        public static double Convert(double value, string from, string to)
        {
            return Convert(value, GetUnit(from), GetUnit(to));
        }
    }
}
