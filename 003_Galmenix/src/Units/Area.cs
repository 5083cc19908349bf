/*
 * Keeps a shared, thread-safe cache of area units keyed by unit key and converts values between
 * them. The cache is seeded with the acre, the are and every metric-prefixed are. Any key of the
 * form "length^2" is built on demand from a Length unit and then cached. Conversion multiplies by
 * the source unit's factor and divides by the target's, so all factors must share one canonical
 * unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections.Concurrent;

namespace Galmenix.Units
{
	public static class Area
	{
		#region Unit definitions

		/// <summary>
		/// Static initializers run in textual order, so this map must be declared before the
		/// common-unit fields, whose GetUnit calls read it.
		/// </summary>
		static readonly ConcurrentDictionary<string, AreaUnit> umap = InitUnitMap();

		static ConcurrentDictionary<string, AreaUnit> InitUnitMap()
		{
			var umap = new ConcurrentDictionary<string, AreaUnit>();
			Define(umap, "ac", "ac", "acre", "acres", 4046.8564224);
			var are = Define(umap, "a", "a", "are", "ares", 100);
			// Each prefixed are gets the prefix symbol and name prepended and its factor scaled by
			// the prefix; Hecto yields the "ha" key that Hectares looks up.
			Define(umap, MetricPrefix.Yotta, are);
			Define(umap, MetricPrefix.Zetta, are);
			Define(umap, MetricPrefix.Exa, are);
			Define(umap, MetricPrefix.Peta, are);
			Define(umap, MetricPrefix.Tera, are);
			Define(umap, MetricPrefix.Giga, are);
			Define(umap, MetricPrefix.Mega, are);
			Define(umap, MetricPrefix.Kilo, are);
			Define(umap, MetricPrefix.Hecto, are);
			Define(umap, MetricPrefix.Deca, are);
			Define(umap, MetricPrefix.Deci, are);
			Define(umap, MetricPrefix.Centi, are);
			Define(umap, MetricPrefix.Milli, are);
			Define(umap, MetricPrefix.Micro, are);
			Define(umap, MetricPrefix.Nano, are);
			Define(umap, MetricPrefix.Pico, are);
			Define(umap, MetricPrefix.Femto, are);
			Define(umap, MetricPrefix.Atto, are);
			Define(umap, MetricPrefix.Zepto, are);
			Define(umap, MetricPrefix.Yocto, are);
			return umap;
		}

		static AreaUnit Define(IDictionary<string,AreaUnit> map, string key, string abbr, string name, string plural, double factor)
		{
			var u = new AreaUnit(key, abbr, name, plural, factor);
			// Assigning by key overwrites any earlier unit with the same key instead of throwing.
			map[u.Key] = u;
			return u;
		}

		static AreaUnit Define(IDictionary<string,AreaUnit> map, MetricPrefix prefix, AreaUnit ubase)
		{
			var u = new AreaUnit(prefix, ubase);
			map[u.Key] = u;
			return u;
		}
		
		#endregion

		#region Common units
		
		/// <summary>
		/// Keys such as "m^2" are not seeded, so these go through the composite path and add the
		/// squared length unit to the map.
		/// </summary>
		public static readonly AreaUnit SquareMeters		= GetUnit("m^2");
		public static readonly AreaUnit SquareKilometers	= GetUnit("km^2");
		public static readonly AreaUnit SquareCentimeters	= GetUnit("cm^2");
		public static readonly AreaUnit SquareMillimeters	= GetUnit("mm^2");
		public static readonly AreaUnit SquareInches		= GetUnit("in^2");
		public static readonly AreaUnit SquareFeet			= GetUnit("ft^2");
		public static readonly AreaUnit SquareYards			= GetUnit("yd^2");
		public static readonly AreaUnit SquareMiles			= GetUnit("mi^2");
		public static readonly AreaUnit Acres				= GetUnit("ac");
		public static readonly AreaUnit Hectares			= GetUnit("ha");

		#endregion

		#region Lookup

		/// <summary>
		/// Gets an area unit based on its unit key.
		/// </summary>
		/// <exception cref="UnknownUnitException">If the key is unknown.</exception>
		public static AreaUnit GetUnit(string key)
		{
			// Null and whitespace-only keys both end up empty and are rejected with
			// ArgumentNullException, not UnknownUnitException.
			key = (key ?? "").Trim();
			if (key.Length == 0)
				throw new ArgumentNullException("key", "Unit key cannot be null or empty.");
			AreaUnit unit;
			if (!TryGetUnit(key, out unit))
				throw new UnknownUnitException(key, "area");
			return unit;
		}

		/// <summary>
		/// Gets an area unit based on its unit key.
		/// </summary>
		public static bool TryGetUnit(string key, out AreaUnit unit)
		{
			key = (key ?? "").Trim();
			if (key.Length == 0)
				throw new ArgumentNullException("key", "Unit key cannot be null or empty.");
			if (!umap.TryGetValue(key, out unit)) {
				// Only a trailing "^2" is recognised; for example "ft^2" is stripped to "ft" and
				// resolved through Length.
				if (!key.EndsWith("^2"))
					return false;
				key = key.Substring(0, key.Length - 2);
				LengthUnit lunit;
				if (!Length.TryGetUnit(key, out lunit))
					return false;
				unit = new AreaUnit(lunit);
				// GetOrAdd returns whichever instance won a concurrent insert, so all callers
				// share one cached unit per key.
				unit = umap.GetOrAdd(unit.Key, unit);
			}
			return true;
		}

		/// <summary>
		/// Gets an arbitrary area unit based on its length unit.
		/// </summary>
		public static AreaUnit GetUnit(LengthUnit length)
		{
			if (length == null)
				throw new ArgumentNullException("length");
			AreaUnit unit;
			// Looking up by composite key first avoids building a new unit when one is already
			// cached.
			if (!umap.TryGetValue(AreaUnit.GetCompositeKey(length), out unit)) {
				unit = new AreaUnit(length);
				unit = umap.GetOrAdd(unit.Key, unit);
			}
			return unit;
		}

		#endregion

		#region Convert
		
		/// <summary>
		/// Converts an area value from one unit to another.
		/// </summary>
		public static double Convert(double value, AreaUnit from, AreaUnit to)
		{	
			if (from == null)
				throw new ArgumentNullException("from");
			if (to == null)
				throw new ArgumentNullException("to");
			// For example, 2 ha to ac is 2 times the hectare's factor divided by 4046.8564224.
			return value * from.Factor / to.Factor;
		}

		/// <summary>
		/// Converts an area value from one unit to another.
		/// </summary>
		public static double Convert(double value, string from, string to)
		{
			return Convert(value, GetUnit(from), GetUnit(to));
		}
		
		#endregion
	}
}
