using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galmenix.Units
{
    /// <summary>
    /// Define and convert figures between specific energy units.
    /// </summary>
    public static class SpecificEnergy
    {
        /// <summary>
        /// Starts empty. Every unit is composed on demand from an energy key and a mass key and
        /// then cached. ConcurrentDictionary allows lookups from several threads at once.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SpecificEnergyUnit> umap = InitUnitMap();

        /// <summary>
        /// Gets a sequence of units that are commonly used in normal practice.
        /// </summary>
        public static IEnumerable<SpecificEnergyUnit> CommonUnits { get { return commonUnits; } }

        #region Helpers

        /// <summary>
        /// Nothing is predefined, so every key must be a composite "energy/mass" key.
        /// </summary>
        private static ConcurrentDictionary<string, SpecificEnergyUnit> InitUnitMap()
        {
            var map = new ConcurrentDictionary<string, SpecificEnergyUnit>();
            return map;
        }

        #endregion

        #region Unit Retrieval

        /// <summary>
        /// Gets the requested specific energy unit by it's 'key'. If the requested unit is a specific energy built on known energy and mass, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given specific energy unit. This should mirror the symbol of the unit: J/kg, BTU/lbm, etc.</param>
        /// <returns>The specific energy unit associated with the 'key'.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the provided 'key' is null.</exception>
        /// <exception cref="UnknownUnitException">Thrown if the provided 'key' doesn't match any known units.</exception>
        public static SpecificEnergyUnit GetUnit(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            SpecificEnergyUnit unit;
            if (umap.TryGetValue(key, out unit))
                return unit;
            
            int idx;
            // The slash must have at least one character before it and one after it. This rejects
            // "/kg", "J/" and keys with no slash. The first slash splits the key, so anything
            // after it, including more slashes, belongs to the mass part.
            if ((idx = key.IndexOf('/')) <= 0 || idx >= key.Length-1)
                throw new UnknownUnitException(key, "specific energy");

            var energy = Energy.GetUnit(key.Substring(0, idx));
            var mass = Mass.GetUnit(key.Substring(idx + 1));
            unit = new SpecificEnergyUnit(energy, mass);
            // When two threads race, GetOrAdd keeps the first instance stored, so every caller
            // gets the same cached object. The cache key is the composite key, which can differ
            // from the text the caller passed in. For example, spaced subkeys are wrapped in
            // parentheses.
            return umap.GetOrAdd(unit.Key, unit);
        }

        /// <summary>
        /// Gets the requested specific energy unit by it's component parts (energy and mass). If the unit has not been constructed before, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="energy">The energy unit that comprises the result.</param>
        /// <param name="mass">The mass unit that comprises the result.</param>
        /// <returns>The specific energy unit associated with the provided energy and unit.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the 'energy' or 'mass' are null.</exception>
        public static SpecificEnergyUnit GetUnit(EnergyUnit energy, MassUnit mass)
        {
            if (energy == null)
                throw new ArgumentNullException("energy");
            if (mass == null)
                throw new ArgumentNullException("mass");

            // create lookup key
            string key = SpecificEnergyUnit.GetCompositeKey(energy, mass);

            SpecificEnergyUnit unit;
            if (!umap.TryGetValue(key, out unit))
            {
                // unit hasn't been defined yet
                unit = new SpecificEnergyUnit(energy, mass);
                // The value from GetOrAdd is used rather than the local instance, so a concurrent
                // insert wins and the cached instance is not duplicated.
                unit = umap.GetOrAdd(unit.Key, unit);
            }
            return unit;
        }

        /// <summary>
        /// Gets the requested specific energy unit by it's 'key'. If the requested unit is a specific energy built on known energy and mass, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given specific energy unit. This should mirror the symbol of the unit: J/kg, BTU/lbm, etc.</param>
        /// <param name="unit">The specific unit associated with the 'key'.</param>
        /// <returns>True if the requested key was recognized -- either as a pre-defined known unit, or because it matched a compatible energy/mass pair.</returns>
        public static bool TryGetUnit(string key, out SpecificEnergyUnit unit)
        {
            // Unlike GetUnit, a null key is not checked here: umap.TryGetValue throws
            // ArgumentNullException for a null key.
            if (!umap.TryGetValue(key, out unit))
            {
                MassUnit mass;
                EnergyUnit energy;
                int idx;
                if ((idx = key.IndexOf('/')) <= 0 || idx >= key.Length-1)
                    return false;
                if (!Energy.TryGetUnit(key.Substring(0, idx), out energy))
                    return false;
                if (!Mass.TryGetUnit(key.Substring(idx+1), out mass))
                    return false;
                unit = new SpecificEnergyUnit(energy, mass);
                unit = umap.GetOrAdd(unit.Key, unit);
            }
            return true;
        }

        /// <summary>
        /// A SpecificEnergyUnit object representing joules per gram.
        /// </summary>
        public static readonly SpecificEnergyUnit JoulesPerGram = GetUnit("J/g");
        /// <summary>
        /// A SpecificEnergyUnit object representing kilojoules per gram.
        /// </summary>
        public static readonly SpecificEnergyUnit KilojoulesPerGram = GetUnit("kJ/g");
        /// <summary>
        /// A SpecificEnergyUnit object representing joules per kg.
        /// </summary>
        public static readonly SpecificEnergyUnit JoulesPerKilogram = GetUnit("J/kg");
        /// <summary>
        /// A SpecificEnergyUnit object representing kilojoules per kg.
        /// </summary>
        public static readonly SpecificEnergyUnit KilojoulesPerKilogram = GetUnit("kJ/kg");
        /// <summary>
        /// A SpecificEnergyUnit object representing BTUs per pound.
        /// </summary>
        public static readonly SpecificEnergyUnit BtuPerPound = GetUnit("BTU/lbm");
        /// <summary>
        /// A SpecificEnergyUnit object representing BTUs per ounce.
        /// </summary>
        public static readonly SpecificEnergyUnit BtuPerOunce = GetUnit("BTU/oz");

        /// <summary>
        /// Declared after the fields it lists, because static initializers run in textual order.
        /// Moving it above them would fill the array with nulls.
        /// </summary>
        private static readonly SpecificEnergyUnit[] commonUnits = new[] {
            JoulesPerKilogram, KilojoulesPerKilogram, JoulesPerGram, BtuPerPound,
        };
        
        #endregion

        #region Convert
        /// <summary>
        /// Convert a figure between specific energy units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, SpecificEnergyUnit from, SpecificEnergyUnit to)
        {
            // The exceptions carry no parameter name.
            if (from == null) throw new ArgumentNullException();
            if (to == null) throw new ArgumentNullException();
            // The energy part is converted as a plain value. The mass part is converted as 1 unit
            // of from.Mass into to.Mass, and the energy is divided by that. For example, 1 kJ/g to
            // J/kg: energy is 1000 J, and 1 g is 0.001 kg, so the result is 1000 / 0.001 = 1e6.
            var convEnergy = Energy.Convert(value, from.Energy, to.Energy);
            var convMass = Mass.Convert(1.0, from.Mass, to.Mass);
            return convEnergy / convMass;
        }
        /// <summary>
        /// Convert a figure between specific energy units.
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
    /// Defines a composite energy per mass unit.
    /// </summary>
    public sealed class SpecificEnergyUnit : IUnit
    {
        /// <summary>
        /// A part is parenthesised only if its key contains a space. That keeps keys such as "(fl
        /// oz)" unambiguous next to the slash.
        /// </summary>
        internal static string GetCompositeKey(EnergyUnit energy, MassUnit mass)
        {
            string denominatorKey = energy.Key,
                   unitKey = mass.Key;
            if (denominatorKey.Contains(" "))
                denominatorKey = '(' + denominatorKey + ')';
            if (unitKey.Contains(" "))
                unitKey = '(' + unitKey + ')';
            return denominatorKey + '/' + unitKey;
        }

        private EnergyUnit energy;
        private MassUnit mass;
        private string key;
        private double factor;
        /// <summary>
        /// Gets the key that identifies this unit. For example, the key for joules per kilogram is "J/kg".
        /// </summary>
        public string Key { get { return key; } }
        /// <summary>
        /// Gets the human-readable name of this unit. For example, the name for joules per kilogram is "joules per kilogram".
        /// </summary>
        public string Name { get { return energy.Name + " per " + mass.Name; } }
        /// <summary>
        /// Gets the human-readable, plural name of this unit. For example, the plural name for joules per kilogram is "joules per kilogram".
        /// </summary>
        public string PluralName { get { return energy.PluralName + " per " + mass.Name; } }
        /// <summary>
        /// Gets the symbol of the unit. This is often similar -- or identical -- to the unit key.
        /// </summary>
        public string Symbol
        {
            get
            {
                string esym = this.energy.Symbol,
                       msym = this.mass.Symbol;
                if (esym.Contains(" "))
                    esym = '(' + esym + ')';
                if (msym.Contains(" "))
                    msym = '(' + msym + ')';
                return esym + '/' + msym;
            }
        }
        /// <summary>
        /// Gets the numerator of the unit.
        /// </summary>
        public EnergyUnit Energy { get { return this.energy; } }
        /// <summary>
        /// Gets the denominator of the unit.
        /// </summary>
        public MassUnit Mass { get { return this.mass; } }
        /// <summary>
        /// Gets the factor, in terms of the base unit. This is used for unit conversion.
        /// </summary>
        internal double Factor { get { return factor; } }
        internal SpecificEnergyUnit(EnergyUnit energy, MassUnit mass)
        {
            this.key = GetCompositeKey(energy, mass);
            this.energy = energy;
            this.mass = mass;

            // The factor is stored but Convert does not use it; conversion goes through the
            // component units instead.
            this.factor = energy.Factor / mass.Factor;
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
            SpecificEnergyUnit asu = obj as SpecificEnergyUnit;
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
