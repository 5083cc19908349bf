using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Galmenix.Units
{
    #region MassFlowRate

    /// <summary>
    /// A static class that provides common mass flow rate units and basic unit conversion facilities.
    /// </summary>
    public static class MassFlowRate
    {
        private static readonly ConcurrentDictionary<string, MassFlowRateUnit> umap = InitUnitMap();

        #region Common Units

        /// <summary>
        /// Returns a list of commonly used units.
        /// </summary>
        public static IEnumerable<MassFlowRateUnit> CommonUnits => commonUnits;

        /// <summary>
        /// Common mass flow rate unit: gram per second.
        /// </summary>
        public static readonly MassFlowRateUnit GramsPerSecond = GetUnit("g/s");

        /// <summary>
        /// Common mass flow rate unit: gram per minute.
        /// </summary>
        public static readonly MassFlowRateUnit GramsPerMinute = GetUnit("g/min");

        /// <summary>
        /// Common mass flow rate unit: gram per hour.
        /// </summary>
        public static readonly MassFlowRateUnit GramsPerHour = GetUnit("g/h");

        /// <summary>
        /// Common mass flow rate unit: kilogram per second.
        /// </summary>
        public static readonly MassFlowRateUnit KilogramsPerSecond = GetUnit("kg/s");

        /// <summary>
        /// Common mass flow rate unit: kilogram per minute.
        /// </summary>
        public static readonly MassFlowRateUnit KilogramsPerMinute = GetUnit("kg/min");

        /// <summary>
        /// Common mass flow rate unit: kilogram per hour.
        /// </summary>
        public static readonly MassFlowRateUnit KilogramsPerHour = GetUnit("kg/h");

        /// <summary>
        /// Common mass flow rate unit: pound per second.
        /// </summary>
        public static readonly MassFlowRateUnit PoundsPerSecond = GetUnit("lbm/s");

        /// <summary>
        /// Common mass flow rate unit: pound per minute.
        /// </summary>
        public static readonly MassFlowRateUnit PoundsPerMinute = GetUnit("lbm/min");

        /// <summary>
        /// Common mass flow rate unit: pound per hour.
        /// </summary>
        public static readonly MassFlowRateUnit PoundsPerHour = GetUnit("lbm/h");

        /// <summary>
        /// Common mass flow rate unit: ounce per second.
        /// </summary>
        public static readonly MassFlowRateUnit OuncesPerSecond = GetUnit("oz/s");

        /// <summary>
        /// Common mass flow rate unit: ounce per minute.
        /// </summary>
        public static readonly MassFlowRateUnit OuncesPerMinute = GetUnit("oz/min");

        /// <summary>
        /// Common mass flow rate unit: ounce per hour.
        /// </summary>
        public static readonly MassFlowRateUnit OuncesPerHour = GetUnit("oz/h");

        private static readonly MassFlowRateUnit[] commonUnits = {
                PoundsPerHour,
                PoundsPerMinute,
                PoundsPerSecond,
                OuncesPerHour,
                OuncesPerMinute,
                OuncesPerSecond,
                KilogramsPerHour,
                KilogramsPerMinute,
                KilogramsPerSecond,
                GramsPerHour,
                GramsPerMinute,
                GramsPerSecond,
            };

        #endregion

        #region Unit Maps

        private static ConcurrentDictionary<string, MassFlowRateUnit> InitUnitMap()
        {
            return new ConcurrentDictionary<string, MassFlowRateUnit>();
        }

        #endregion

        #region Unit Retrieval

        /// <summary>
        /// Gets mass flow rate unit given a unit key.
        /// </summary>
        public static MassFlowRateUnit GetUnit(string key)
        {
            // Surrounding whitespace is ignored and null is treated as empty, so " kg/s " and
            // "kg/s" find the same unit.
            key = (key ?? "").Trim();
            if (key.Length == 0)
            {
                throw new ArgumentNullException("key", "Unit key cannot be null or empty.");
            }

            //If we have a pre-defined unit, return it immediately.
            MassFlowRateUnit u;
            // Any unit built earlier by either GetUnit overload or TryGetUnit is found here under
            // its composite key.
            if (umap.TryGetValue(key, out u))
            {
                return u;
            }

            //Else, find the mass and time units, and construct a new unit immediately.
            int id = key.IndexOf('/');
            // Rejects a '/' in first or last place, such as "/s" or "kg/", since one side would be
            // empty.
            if (id <= 0 || id >= key.Length - 1)
            {
                throw new UnknownUnitException(key, "mass flow rate");
            }

            var mu = Mass.GetUnit(key.Substring(0, id));
            var tu = Time.GetUnit(key.Substring(id + 1));
            
            // The stored key comes from GetCompositeKey, so it can differ from the text passed in,
            // for example when a part key holds a space and gets wrapped in parentheses.
            u = new MassFlowRateUnit(mu, tu);
            // If another thread stored the same key first, its instance is returned, so all
            // callers share one instance per key.
            u = umap.GetOrAdd(u.Key, u);

            return u;
        }

        /// <summary>
        /// Gets mass flow rate unit given a mass and time unit.
        /// </summary>
        public static MassFlowRateUnit GetUnit(MassUnit mass, TimeUnit time)
        {
            if (mass == null)
            {
                throw new ArgumentNullException("mass");
            }
            if (time == null)
            {
                throw new ArgumentNullException("time");
            }

            MassFlowRateUnit u;
            // The composite key is computed up front so an existing unit is reused without
            // building a new one.
            if (!umap.TryGetValue(MassFlowRateUnit.GetCompositeKey(mass, time), out u))
            {
                u = new MassFlowRateUnit(mass, time);
                u = umap.GetOrAdd(u.Key, u);
            }

            return u;
        }

        /// <summary>
        /// Attempts to get a unit given its key, returning false if an existing unit match could not be found.
        /// Note that this method will try to construct arbitrary composite units, but might fail even if TryGetUnit returns true.
        /// </summary>
        public static bool TryGetUnit(string key, out MassFlowRateUnit unit)
        {
            // Unlike GetUnit(string), the key is not trimmed here, and a null key throws from
            // ConcurrentDictionary.TryGetValue instead of returning false.
            if (!umap.TryGetValue(key, out unit))
            {
                MassUnit mu;
                TimeUnit tu;

                int i = key.IndexOf('/');
                if (i <= 0 || i >= key.Length - 1)
                {
                    return false;
                }
                else if (!Mass.TryGetUnit(key.Substring(0, i), out mu))
                {
                    return false;
                }
                else if (!Time.TryGetUnit(key.Substring(i + 1), out tu))
                {
                    return false;
                }

                unit = new MassFlowRateUnit(mu, tu);
                // As in GetUnit, the first instance stored under the key wins.
                unit = umap.GetOrAdd(unit.Key, unit);
            }

            return true;
        }
        #endregion

        #region Unit Conversion Methods
        
        /// <summary>
        /// Mass and time are converted on their own. Example: 1 kg/min to kg/s leaves the mass at
        /// 1, Time.Convert(1, min, s) gives 60, and 1 / 60 ≈ 0.0167 kg/s.
        /// </summary>
        public static double Convert(double value, MassFlowRateUnit from, MassFlowRateUnit to)
        {
            double torg = Mass.Convert(value, from.Mass, to.Mass);
            double dest = Time.Convert(1, from.Time, to.Time);
            return torg / dest;
        }
        public static double Convert(double value, string from, string to)
        {
            MassFlowRateUnit fromUnit = GetUnit(from);
            MassFlowRateUnit toUnit = GetUnit(to);
            return Convert(value, fromUnit, toUnit);
        }
        /// <summary>
        /// The density is first restated as from.Mass per du.Volume, so value / rho is a volume in
        /// du.Volume per from.Time. That volume is then converted to to.Volume, and the time is
        /// rescaled as in the mass-only overload.
        /// </summary>
        public static double Convert(double value, MassFlowRateUnit from, VolumetricFlowRateUnit to, double rho, DensityUnit du)
        {
            // rho must be nonzero; zero gives an infinite or NaN result, not an exception.
            rho = Mass.Convert(rho, du.Mass, from.Mass);
            double vol = Volume.Convert(value / rho, du.Volume, to.Volume);
            double dest = Time.Convert(1, from.Time, to.Time);
            return vol / dest;
        }
        public static double Convert(double value, string from, string to, double rho, string du)
        {
            return Convert(value, GetUnit(from), VolumetricFlowRate.GetUnit(to), rho, Density.GetUnit(du));
        }
        #endregion
    }
    #endregion

    #region MassFlowRateUnit

    /// <summary>
    /// Provides a thread safe mass flow rate unit.
    /// </summary>
    public sealed class MassFlowRateUnit : IUnit
    {
        private MassUnit mass;
        private TimeUnit time;
        private string key;

        public string Key => key;

        /// <summary>
        /// The plural form pluralises only the mass part, as in "kilograms per hour".
        /// </summary>
        public string Name => mass.Name + " per " + time.Name;
        public string PluralName => mass.PluralName + " per " + time.Name;

        public string Symbol
        {
            get
            {
                var ms = mass.Symbol;
                var ts = time.Symbol;
                // Parts whose symbol holds a space are wrapped in parentheses so the '/' still
                // separates exactly two parts.
                if (ms.Contains(" "))
                {
                    ms = "(" + ms + ")";
                }
                if (ts.Contains(" "))
                {
                    ts = "(" + ts + ")";
                }
                return ms + "/" + ts;
            }
        }

        public MassUnit Mass => mass;
        public TimeUnit Time => time;

        internal MassFlowRateUnit(MassUnit mass, TimeUnit time)
        {
            this.key = GetCompositeKey(mass, time);
            this.mass = mass;
            this.time = time;
        }

        /// <summary>
        /// Equality and hashing depend only on this key, so two units with the same mass and time
        /// keys are treated as equal.
        /// </summary>
        internal static string GetCompositeKey(MassUnit mass, TimeUnit time)
        {
            string mk = mass.Key, tk = time.Key;
            if (mk.Contains(" "))
            {
                mk = "(" + mk + ")";
            }
            if (tk.Contains(" "))
            {
                tk = "(" + tk + ")";
            }
            return mk + "/" + tk;
        }

        public override string ToString()
        {
            return PluralName + " (" + Symbol + ")";
        }

        public override bool Equals(object obj)
        {
            MassFlowRateUnit other = obj as MassFlowRateUnit;
            if (other == null)
            {
                return false;
            }

            // Comparison is by key alone, so separately built instances with the same key are
            // equal.
            return key == other.key;
        }

        public override int GetHashCode()
        {
            return key.GetHashCode();
        }
    }

    #endregion
}
