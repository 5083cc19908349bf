using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galmenix.Units
{
    /// <summary>
    /// Define and convert figures between volumetric flow rate units.
    /// </summary>
    public static class VolumetricFlowRate
    {
        /// <summary>
        /// Starts empty. Flow-rate units are composed from "volume/time" keys on first use.
        /// </summary>
        private static readonly ConcurrentDictionary<string, VolumetricFlowRateUnit> umap = InitUnitMap();

        #region Helpers

        private static ConcurrentDictionary<string, VolumetricFlowRateUnit> InitUnitMap()
        {
            var map = new ConcurrentDictionary<string, VolumetricFlowRateUnit>();
            return map;
        }

        #endregion

        #region Unit Retrieval

        /// <summary>
        /// Gets the requested volumetric flow rate by it's 'key'. If the requested unit is a volumetric flow rate built on known volume and time, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given volumetric flow rate unit. This should mirror the symbol of the unit: m³/h, L/s, ft³/min, etc.</param>
        /// <returns>The volumetric flow rate unit associated with the 'key'.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the provided 'key' is null.</exception>
        /// <exception cref="UnknownUnitException">Thrown if the provided 'key' doesn't match any known units.</exception>
        public static VolumetricFlowRateUnit GetUnit(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            VolumetricFlowRateUnit unit;
            if (umap.TryGetValue(key, out unit))
                return unit;
            
            int idx;
            // The split happens at the first slash. A volume key with a slash in it would be cut
            // there.
            if ((idx = key.IndexOf('/')) <= 0 || idx >= key.Length-1)
                throw new UnknownUnitException(key, "volumetric flow rate");

            // The volume part may be a predefined unit or a cubed length, such as "ft^3" in
            // "ft^3/min".
            var volume = Volume.GetUnit(key.Substring(0, idx));
            var time = Time.GetUnit(key.Substring(idx + 1));
            unit = new VolumetricFlowRateUnit(volume, time);
            return umap.GetOrAdd(unit.Key, unit);
        }

        /// <summary>
        /// Gets the requested volumetric flow rate by it's component parts (volume and time). If the unit has not been constructed before, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="volume">The volume unit that comprises the result.</param>
        /// <param name="time">The time unit that comprises the result.</param>
        /// <returns>The volumetric flow rate unit associated with the provided volume and unit.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the 'volume' or 'time' are null.</exception>
        public static VolumetricFlowRateUnit GetUnit(VolumeUnit volume, TimeUnit time)
        {
            if (volume == null)
                throw new ArgumentNullException("volume");
            if (time == null)
                throw new ArgumentNullException("time");

            // create lookup key
            string key = VolumetricFlowRateUnit.GetCompositeKey(volume, time);

            VolumetricFlowRateUnit unit;
            if (!umap.TryGetValue(key, out unit))
            {
                // unit hasn't been defined yet
                unit = new VolumetricFlowRateUnit(volume, time);
                unit = umap.GetOrAdd(unit.Key, unit);
            }
            return unit;
        }

        /// <summary>
        /// Gets the requested volumetric flow rate by it's 'key'. If the requested unit is a volumetric flow rate built on known volume and time, it will be created and cached for the next access operation.
        /// </summary>
        /// <param name="key">The key associated with a given volumetric flow rate unit. This should mirror the symbol of the unit: m³/h, L/s, ft³/min, etc.</param>
        /// <param name="unit">The volumetric flow rate unit associated with the 'key'.</param>
        /// <returns>True if the requested key was recognized -- either as a pre-defined known unit, or because it matched a compatible volume/time pair.</returns>
        public static bool TryGetUnit(string key, out VolumetricFlowRateUnit unit)
        {
            // A null key throws ArgumentNullException from umap. A volume key that is empty or
            // whitespace after trimming makes Volume.TryGetUnit throw instead of returning false.
            if (!umap.TryGetValue(key, out unit))
            {
                VolumeUnit volume;
                TimeUnit time;
                int idx;
                if ((idx = key.IndexOf('/')) <= 0 || idx >= key.Length-1)
                    return false;
                if (!Volume.TryGetUnit(key.Substring(0, idx), out volume))
                    return false;
                if (!Time.TryGetUnit(key.Substring(idx+1), out time))
                    return false;
                unit = new VolumetricFlowRateUnit(volume, time);
                unit = umap.GetOrAdd(unit.Key, unit);
            }
            return true;
        }

        /// <summary>
        /// A VolumetricFlowRateUnit object representing cubic meters per second.
        /// </summary>
        public static readonly VolumetricFlowRateUnit CubicMetersPerSecond = GetUnit("m^3/s");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing cubic meters per minute.
        /// </summary>
        public static readonly VolumetricFlowRateUnit CubicMetersPerMinute = GetUnit("m^3/min");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing cubic meters per hour.
        /// </summary>
        public static readonly VolumetricFlowRateUnit CubicMetersPerHour = GetUnit("m^3/h");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing liters per second.
        /// </summary>
        public static readonly VolumetricFlowRateUnit LitersPerSecond = GetUnit("L/s");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing liters per minute.
        /// </summary>
        public static readonly VolumetricFlowRateUnit LitersPerMinute = GetUnit("L/min");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing liters per hour.
        /// </summary>
        public static readonly VolumetricFlowRateUnit LitersPerHour = GetUnit("L/h");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing cubic feet per second.
        /// </summary>
        public static readonly VolumetricFlowRateUnit CubicFeetPerSecond = GetUnit("ft^3/s");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing cubic feet per minute.
        /// </summary>
        public static readonly VolumetricFlowRateUnit CubicFeetPerMinute = GetUnit("ft^3/min");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing cubic feet per hour.
        /// </summary>
        public static readonly VolumetricFlowRateUnit CubicFeetPerHour = GetUnit("ft^3/h");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing gallons per second.
        /// </summary>
        public static readonly VolumetricFlowRateUnit GallonsPerSecond = GetUnit("gal/s");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing gallons per minute.
        /// </summary>
        public static readonly VolumetricFlowRateUnit GallonsPerMinute = GetUnit("gal/min");
        /// <summary>
        /// A VolumetricFlowRateUnit object representing gallons per hour.
        /// </summary>
        public static readonly VolumetricFlowRateUnit GallonsPerHour = GetUnit("gal/h");

        /// <summary>
        /// Placed after the fields it lists, because static initializers run in textual order.
        /// </summary>
        private static readonly VolumetricFlowRateUnit[] commonUnits = new[] {
            GallonsPerSecond, GallonsPerMinute, GallonsPerHour,
            LitersPerSecond, LitersPerMinute, LitersPerHour,
            CubicFeetPerSecond, CubicFeetPerMinute, CubicFeetPerHour,
            CubicMetersPerSecond, CubicMetersPerMinute, CubicMetersPerHour,
        };

        /// <summary>
        /// Gets a sequence of units that are commonly used in normal practice.
        /// </summary>
        public static IEnumerable<VolumetricFlowRateUnit> CommonUnits { get { return commonUnits; } }
        
        #endregion

        #region Convert
        /// <summary>
        /// Convert a figure between volumetric flow rate units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, VolumetricFlowRateUnit from, VolumetricFlowRateUnit to)
        {
            if (from == null) throw new ArgumentNullException("from");
            if (to == null) throw new ArgumentNullException("to");
            // For example, 1 m^3/h to L/s: 1000 L / 3600 = 0.2778 L/s.
            var convVolume = Volume.Convert(value, from.Volume, to.Volume);
            var convTime = Time.Convert(1.0, from.Time, to.Time);
            return convVolume / convTime;
        }
        /// <summary>
        /// Convert a figure between volumetric flow rate units.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit key of the unit to convert from.</param>
        /// <param name="to">The unit key of the unit to convert to.</param>
        /// <returns>The converted figure.</returns>
        public static double Convert(double value, string from, string to)
        {
            return Convert(value, GetUnit(from), GetUnit(to));
        }
        /// <summary>
        /// Convert between volumetric flow rate to mass flow rate for a given density.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit of the volumetric flow rate.</param>
        /// <param name="to">The unit of the mass flow rate result.</param>
        /// <param name="rho">The density of the fluid.</param>
        /// <param name="du">The units of the density figure.</param>
        /// <returns>The mass flow rate.</returns>
        public static double Convert(double value, VolumetricFlowRateUnit from, MassFlowRateUnit to, double rho, DensityUnit du)
        {
            // Converts the density's mass unit to the target mass unit first, then the volume into
            // the density's volume unit, so that the product is in to.Mass per from.Time. Dividing
            // by the time ratio then gives to.Time. For example, 1 m^3/h at 1000 kg/m^3 to kg/s:
            // 1000 kg / 3600 = 0.2778 kg/s.
            rho = Mass.Convert(rho, du.Mass, to.Mass);
            var volconv = Volume.Convert(value, from.Volume, du.Volume);
            var val = volconv * rho;
            var timeconv = Time.Convert(1.0, from.Time, to.Time);
            return val / timeconv;
        }
        /// <summary>
        /// Convert between volumetric flow rate to mass flow rate for a given density.
        /// </summary>
        /// <param name="value">The figure to convert.</param>
        /// <param name="from">The unit of the volumetric flow rate.</param>
        /// <param name="to">The unit of the mass flow rate result.</param>
        /// <param name="rho">The density of the fluid.</param>
        /// <param name="du">The units of the density figure.</param>
        /// <returns>The mass flow rate.</returns>
        public static double Convert(double value, string from, string to, double rho, string du)
        {
            return Convert(value, GetUnit(from), MassFlowRate.GetUnit(to), rho, Density.GetUnit(du));
        }
        #endregion
    }
    /// <summary>
    /// Defines a composite volume per time unit.
    /// </summary>
    public sealed class VolumetricFlowRateUnit : IUnit
    {
        internal static string GetCompositeKey(VolumeUnit volume, TimeUnit time)
        {
            string denominatorKey = volume.Key,
                   unitKey = time.Key;
            if (denominatorKey.Contains(" "))
                denominatorKey = '(' + denominatorKey + ')';
            if (unitKey.Contains(" "))
                unitKey = '(' + unitKey + ')';
            return denominatorKey + '/' + unitKey;
        }

        private VolumeUnit volume;
        private TimeUnit time;
        private string key;
        /// <summary>
        /// Gets the key that identifies this unit. For example, the key for cubic meters per second is "m^3/s".
        /// </summary>
        public string Key { get { return key; } }
        /// <summary>
        /// Gets the human-readable name of this unit. For example, the name for cubic meters per second is "cubic metres per second".
        /// </summary>
        public string Name { get { return volume.Name + " per " + time.Name; } }
        /// <summary>
        /// Gets the human-readable, plural name of this unit. For example, the plural name for cubic meters per second is "cubic metres per second".
        /// </summary>
        public string PluralName { get { return volume.PluralName + " per " + time.Name; } }
        /// <summary>
        /// Gets the symbol of the unit. This is often similar -- or identical -- to the unit key.
        /// </summary>
        public string Symbol
        {
            get
            {
                string lsym = this.volume.Symbol,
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
        public VolumeUnit Volume { get { return this.volume; } }
        /// <summary>
        /// Gets the denominator of the unit.
        /// </summary>
        public TimeUnit Time { get { return this.time; } }
        /// <summary>
        /// No factor is kept; Convert works from the volume and time parts.
        /// </summary>
        internal VolumetricFlowRateUnit(VolumeUnit volume, TimeUnit time)
        {
            this.key = GetCompositeKey(volume, time);
            this.volume = volume;
            this.time = time;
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
            VolumetricFlowRateUnit asu = obj as VolumetricFlowRateUnit;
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
