using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Galmenix.Units
{
    /// <summary>
    /// Provides common, standard or prominent pressure units and
    /// functions for working with them.
    /// </summary>
    public sealed class PressureUnit: IUnit
    {
        private ForceUnit   force;
        private AreaUnit    area;
        private string      key;
        private string      symbol;
        private string      name;
        private string      plural;
        private double      factor;

        /// <summary>
        /// Gets the unique, invariant key that identifies the unit.
        /// </summary>
        public string Key => key;

        /// <summary>
        /// Gets the name of the unit (e.g. "pound per square inch").
        /// </summary>
        public string Name
        {
            get
            {
                // A null name marks a composite unit, so the name is built from the force and area
                // names on first read and cached. Named units pass their name in and never reach
                // this branch.
                if (name == null)
                    name = force.Name + " per " + area.Name;

                return name;
            }
        }

        /// <summary>
        /// Gets the plural name of the unit (e.g. "pounds per square inch").
        /// </summary>
        public string PluralName
        {
            get
            {
                // Only the force part is pluralised, giving "pounds per square inch" rather than
                // "pounds per square inches".
                if (plural == null)
                    plural = force.PluralName + " per " + area.Name;

                return plural;
            }
        }

        /// <summary>
        /// This is true only for units made from a force and an area alone. It has to be read
        /// before Name or PluralName, because those getters fill the name field and would make it
        /// false from then on.
        /// </summary>
        internal bool IsComposite => name == null;

        /// <summary>
        /// Gets the symbol or abbreviation for the unit (e.g. "psi", "Pa").
        /// </summary>
        public string Symbol
        {
            get
            {
                // Symbols that contain spaces are wrapped in parentheses so that the "/" split
                // stays clear, e.g. "(a b)/in²".
                if (symbol == null)
                {
                    var ft = force.Symbol;
                    if (ft.Contains(" "))       ft = "(" + ft + ")";
                    var at = area.Symbol;
                    if (at.Contains(" "))       at = "(" + at + ")";

                    symbol = ft + "/" + at;
                }

                return symbol;
            }
        }

        /// <summary>
        /// Gets the force unit upon which the current pressure is based.
        /// </summary>
        public ForceUnit    Force => force;

        /// <summary>
        /// Gets the area unit the current unit of pressure refers to.
        /// </summary>
        public AreaUnit     Area => area;

        internal double Factor => factor;

        internal PressureUnit(ForceUnit force, AreaUnit area)
        {
            // The key has to match GetCompositeKey exactly. GetUnit and TryGetUnit look composites
            // up in the map by that key, so any change here would store duplicates.
            this.key = PressureUnit.GetCompositeKey(force, area);
            this.force = force;
            this.area = area;
            // The factor converts to the base pressure unit. It assumes force and area factors are
            // relative to their own base units, e.g. N/m² = 1/1 = 1.
            this.factor = (force.Factor / area.Factor);
        }

        internal PressureUnit(string key, string symbol, string name, string plural, 
            ForceUnit force, AreaUnit area, double factor)
        {
            this.key = key;
            this.symbol = symbol;
            this.name = name;
            this.plural = plural;
            this.force = force;
            this.area = area;
            // The extra factor is applied on top of force/area, so "atm" is 1/1 × 101325 and "bar"
            // is 100000.
            this.factor = (force.Factor / area.Factor) * factor;
        }

        /// <summary>
        /// Force and area are left null here, so Force and Area return null for prefixed units.
        /// Symbol, Name and PluralName are all set, which keeps those getters from touching the
        /// null parts.
        /// </summary>
        internal PressureUnit(MetricPrefix prefix, PressureUnit ubase)
        {
            var pname = Metric.GetName(prefix);

            this.key = Metric.GetKey(prefix) + ubase.Key;
            this.name = pname + ubase.Name;
            this.plural = pname + ubase.PluralName;
            this.symbol = Metric.GetSymbol(prefix) + ubase.Symbol;

            // The factor is this prefix's multiplier relative to base, times the base unit's
            // factor. If Scale returns 1000 for Kilo, then kPa = 1000 × 1 = 1000.
            this.factor = Metric.Scale(1, prefix, MetricPrefix.Base) * ubase.Factor;
        }

        internal static string GetCompositeKey(ForceUnit force, AreaUnit area)
        {
            var fkey = force.Key;
            // Parenthesising spaced keys keeps the first "/" as the separator between force and
            // area when the key is parsed back.
            if (fkey.Contains(" ")) fkey = "(" + fkey + ")";
            var akey = area.Key;
            if (akey.Contains(" ")) akey = "(" + akey + ")";

            return fkey + "/" + akey;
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
            var u = obj as PressureUnit;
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
    /// Provides common, standard or prominent pressure units and
    /// functions for working with them.
    /// </summary>
    public static class Pressure
    {
        /// <summary>
        /// The map has to be built before the public fields below, since static fields are
        /// initialised in textual order and each one calls GetUnit. Moving umap lower would leave
        /// it null during those calls.
        /// </summary>
        private static readonly ConcurrentDictionary<string, PressureUnit>
                umap = InitUnitMap();

        /// <summary>
        /// Gets the Pascal (Pa), the SI unit for pressure.
        /// </summary>
        public static readonly PressureUnit Pascals = GetUnit("Pa");

        /// <summary>
        /// Gets the Hectopascal (hPa).
        /// </summary>
        public static readonly PressureUnit Hectopascals = GetUnit("hPa");

        /// <summary>
        /// Gets the Kilopascal (kPa).
        /// </summary>
        public static readonly PressureUnit Kilopascals = GetUnit("kPa");

        /// <summary>
        /// Gets the Megapascal (MPa).
        /// </summary>
        public static readonly PressureUnit Megapascals = GetUnit("MPa");

        /// <summary>
        /// Gets the Gigapascal (GPa).
        /// </summary>
        public static readonly PressureUnit Gigapascals = GetUnit("GPa");

        /// <summary>
        /// Gets the Bar (bar).
        /// </summary>
        public static readonly PressureUnit Bars = GetUnit("bar");

        /// <summary>
        /// Gets the millibar (mbar).
        /// </summary>
        public static readonly PressureUnit Millibars = GetUnit("mbar");

        /// <summary>
        /// Gets the pound-force per square inch (psi).
        /// </summary>
        public static readonly PressureUnit PSI = GetUnit("psi");

        /// <summary>
        /// Gets the Torr (Torr).
        /// </summary>
        public static readonly PressureUnit Torr = GetUnit("Torr");

        /// <summary>
        /// Gets the millitorr (mTorr).
        /// </summary>
        public static readonly PressureUnit Millitorr = GetUnit("mTorr");

        /// <summary>
        /// This array must stay after the unit fields it lists, or it would capture nulls.
        /// </summary>
        private static readonly PressureUnit[] commonUnits = new[] { Pascals, Hectopascals, Kilopascals, Megapascals, PSI };

        /// <summary>
        /// Gets an enumerable collection of the common or prominent pressure units.
        /// </summary>
        public static IEnumerable<PressureUnit> CommonUnits => commonUnits;

        private static ConcurrentDictionary<string,PressureUnit> InitUnitMap()
        {
            var map = new ConcurrentDictionary<string,PressureUnit>();
            // Each Define overwrites any existing entry with the same key, so in a later duplicate
            // definition the last one wins.
            Define(map, "psi",  "psi",  "pound per square inch", "pounds per square inch", Force.Pounds, Area.SquareInches, 1);
            Define(map, "atm",  "atm",  "standard atmosphere", "standard atmospheres", Force.Newtons, Area.SquareMeters, 101325);

            var pa = Define(map, "Pa", "Pa", "pascal", "pascals", Force.Newtons, Area.SquareMeters, 1);
            Define(map, MetricPrefix.Yotta, pa);
            Define(map, MetricPrefix.Zetta, pa);
            Define(map, MetricPrefix.Exa, pa);
            Define(map, MetricPrefix.Peta, pa);
            Define(map, MetricPrefix.Tera, pa);
            Define(map, MetricPrefix.Giga, pa);
            Define(map, MetricPrefix.Mega, pa);
            Define(map, MetricPrefix.Kilo, pa);
            Define(map, MetricPrefix.Hecto, pa);
            Define(map, MetricPrefix.Deca, pa);
            Define(map, MetricPrefix.Deci, pa);
            Define(map, MetricPrefix.Centi, pa);
            Define(map, MetricPrefix.Milli, pa);
            Define(map, MetricPrefix.Micro, pa);
            Define(map, MetricPrefix.Nano, pa);
            Define(map, MetricPrefix.Pico, pa);
            Define(map, MetricPrefix.Femto, pa);
            Define(map, MetricPrefix.Atto, pa);
            Define(map, MetricPrefix.Zepto, pa);
            Define(map, MetricPrefix.Yocto, pa);

            var bar = Define(map, "bar", "bar", "bar", "bars", Force.Newtons, Area.SquareMeters, 100000);
            Define(map, MetricPrefix.Yotta, bar);
            Define(map, MetricPrefix.Zetta, bar);
            Define(map, MetricPrefix.Exa, bar);
            Define(map, MetricPrefix.Peta, bar);
            Define(map, MetricPrefix.Tera, bar);
            Define(map, MetricPrefix.Giga, bar);
            Define(map, MetricPrefix.Mega, bar);
            Define(map, MetricPrefix.Kilo, bar);
            Define(map, MetricPrefix.Hecto, bar);
            Define(map, MetricPrefix.Deca, bar);
            Define(map, MetricPrefix.Deci, bar);
            Define(map, MetricPrefix.Centi, bar);
            Define(map, MetricPrefix.Milli, bar);
            Define(map, MetricPrefix.Micro, bar);
            Define(map, MetricPrefix.Nano, bar);
            Define(map, MetricPrefix.Pico, bar);
            Define(map, MetricPrefix.Femto, bar);
            Define(map, MetricPrefix.Atto, bar);
            Define(map, MetricPrefix.Zepto, bar);
            Define(map, MetricPrefix.Yocto, bar);

            var ba = Define(map, "ba", "ba", "barye", "baryes", Force.Dynes, Area.SquareCentimeters, 1);
            Define(map, MetricPrefix.Yotta, ba);
            Define(map, MetricPrefix.Zetta, ba);
            Define(map, MetricPrefix.Exa, ba);
            Define(map, MetricPrefix.Peta, ba);
            Define(map, MetricPrefix.Tera, ba);
            Define(map, MetricPrefix.Giga, ba);
            Define(map, MetricPrefix.Mega, ba);
            Define(map, MetricPrefix.Kilo, ba);
            Define(map, MetricPrefix.Hecto, ba);
            Define(map, MetricPrefix.Deca, ba);
            Define(map, MetricPrefix.Deci, ba);
            Define(map, MetricPrefix.Centi, ba);
            Define(map, MetricPrefix.Milli, ba);
            Define(map, MetricPrefix.Micro, ba);
            Define(map, MetricPrefix.Nano, ba);
            Define(map, MetricPrefix.Pico, ba);
            Define(map, MetricPrefix.Femto, ba);
            Define(map, MetricPrefix.Atto, ba);
            Define(map, MetricPrefix.Zepto, ba);
            Define(map, MetricPrefix.Yocto, ba);

            var tor = Define(map, "Torr", "Torr", "torr", "torr", Force.Newtons, Area.SquareMeters, 133.32236842105263);
            Define(map, MetricPrefix.Yotta, tor);
            Define(map, MetricPrefix.Zetta, tor);
            Define(map, MetricPrefix.Exa, tor);
            Define(map, MetricPrefix.Peta, tor);
            Define(map, MetricPrefix.Tera, tor);
            Define(map, MetricPrefix.Giga, tor);
            Define(map, MetricPrefix.Mega, tor);
            Define(map, MetricPrefix.Kilo, tor);
            Define(map, MetricPrefix.Hecto, tor);
            Define(map, MetricPrefix.Deca, tor);
            Define(map, MetricPrefix.Deci, tor);
            Define(map, MetricPrefix.Centi, tor);
            Define(map, MetricPrefix.Milli, tor);
            Define(map, MetricPrefix.Micro, tor);
            Define(map, MetricPrefix.Nano, tor);
            Define(map, MetricPrefix.Pico, tor);
            Define(map, MetricPrefix.Femto, tor);
            Define(map, MetricPrefix.Atto, tor);
            Define(map, MetricPrefix.Zepto, tor);
            Define(map, MetricPrefix.Yocto, tor);

            return map;
        }

        private static PressureUnit Define(IDictionary<string, PressureUnit> map, string key, 
            string symbol, string name, string plural, 
            ForceUnit force, AreaUnit area, double factor)
        {
            var u = new PressureUnit(key, symbol, name, plural, force, area, factor);
            // A plain indexer is used because the map is not yet shared while InitUnitMap runs.
            map[u.Key] = u;
            return u;
        }
        private static PressureUnit Define(IDictionary<string,PressureUnit> map, MetricPrefix prefix, PressureUnit ubase)
        {
            var u = new PressureUnit(prefix, ubase);
            map[u.Key] = u;
            return u;
        }

        /// <summary>
        /// Returns a unit of pressure based on the specified force and area (e.g. PSI, which is Force.Pounds/Area.SquareInches).
        /// </summary>
        public static PressureUnit GetUnit(ForceUnit force, AreaUnit area)
        {
            if (force == null) throw new ArgumentNullException("force");
            if (area == null) throw new ArgumentNullException("area");

            PressureUnit unit;
            // TryGetValue first avoids building a throwaway unit on a cache hit. GetOrAdd then
            // makes sure all threads that race here get back the same instance.
            if (!umap.TryGetValue(PressureUnit.GetCompositeKey(force, area), out unit))
            {
                unit = new PressureUnit(force, area);
                unit = umap.GetOrAdd(unit.Key, unit);
            }

            return unit;
        }

        /// <summary>
        /// Returns the unit identified by the specified unique unit key.
        /// </summary>
        /// <param name="key">The unique, invariant key identifying the unit,
        /// such as "Pa", "bar" or "psi".  Throws an exception if no unit exists with the specified key,
        /// or if the key cannot be parsed as expected.</param>
        /// <returns></returns>
        public static PressureUnit GetUnit(string key)
        {
            // Null and whitespace-only keys are normalised to empty, and both are reported through
            // ArgumentNullException.
            key = (key ?? "").Trim();
            if (key.Length == 0)
                throw new ArgumentNullException("key", "Unit key cannot be null or empty.");

            PressureUnit unit;
            if (!TryGetUnit(key, out unit))
                throw new UnknownUnitException(key, "pressure");

            return unit;
        }

        /// <summary>
        /// If there's a unit identified by the specified unique unit key, sets out unit to the unit and returns true.
        /// </summary>
        /// <param name="key">The unique, invariant key identifying the unit,
        /// such as "Pa", "bar" or "psi".  Throws an exception if the key cannot be parsed as expected.</param>
        public static bool TryGetUnit(string key, out PressureUnit unit)
        {
            // The key is not trimmed here, and a null key throws from the dictionary. Only GetUnit
            // normalises input.
            if (!umap.TryGetValue(key, out unit))
            {
                ForceUnit fscalar;
                AreaUnit ascalar;

                var di = key.IndexOf('/');
                // A "/" must exist with at least one character on each side. "/in²", "N/" and "Pa"
                // all return false once the direct lookup has missed.
                if (di <= 0 || di >= key.Length - 1)
                    return false;

                // IndexOf finds the first "/", so a force key that itself contains "/" cannot be
                // parsed this way.
                if (!Force.TryGetUnit(key.Substring(0, di), out fscalar))
                    return false;

                if (!Area.TryGetUnit(key.Substring(di + 1), out ascalar))
                    return false;

                // Newly parsed composites are cached, so the map grows with each distinct valid
                // key seen.
                unit = new PressureUnit(fscalar, ascalar);
                unit = umap.GetOrAdd(unit.Key, unit);
            }

            return true;
        }

        /// <summary>
        /// Converts a value from one unit of pressure to another.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="from">Unit of pressure associated with the value</param>
        /// <param name="to">Desired unit of pressure</param>
        /// <returns>The value as expressed in the desired unit of pressure.</returns>
        public static double Convert(double value, PressureUnit from, PressureUnit to)
        {
            // The value goes through the base unit: 1 bar → 1 × 100000 / 1000 = 100 kPa. Null
            // units throw NullReferenceException here, not ArgumentNullException.
            return (value * from.Factor) / to.Factor;
        }

        /// <summary>
        /// Converts a value from one unit of pressure to another, using a unique key to identify the unit of measure.  (e.g. psi to atm).
        /// </summary>
        public static double Convert(double value, string from, string to)
        {
            return Convert(value, Pressure.GetUnit(from), Pressure.GetUnit(to));
        }
    }
}
