using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galmenix.Units
{
	/// <summary>
	/// Map of simple acceleration unit keys to instances, and helper functions for dealing with acceleration units.
	/// </summary>
	public static class Acceleration
	{
		#region Unit definitions

		/// <summary>
		/// Holds both predefined and composite units; composites are added lazily, so the map grows
		/// with each distinct key that is looked up.
		/// </summary>
		static readonly ConcurrentDictionary<string, AccelerationUnit> umap = InitUnitMap();

		static ConcurrentDictionary<string, AccelerationUnit> InitUnitMap()
		{
			var q = new ConcurrentDictionary<string, AccelerationUnit>();
			// One G-force is 9.80665 metres per second per second, so its factor scales m/s/s to
			// gn.
			Define(q, "gn", "g", "G-force", "G-forces", Velocity.MetresPerSecond, Time.Seconds, 9.80665);
			return q;
		}

		static AccelerationUnit Define(IDictionary<string,AccelerationUnit> map, string key, string symbol, string name, string plural, VelocityUnit velocity, TimeUnit time, double factor)
		{
			var u = new AccelerationUnit(key, symbol, name, plural, velocity, time, factor);
			map[u.Key] = u;
			return u;
		}

		#endregion

		#region Common units
		
		/// <summary>
		/// These run after umap is initialised because static fields initialise in textual order;
		/// moving them above umap would make the lookups see a null map.
		/// </summary>
		public static readonly AccelerationUnit MetresPerSecondPerSecond		= GetUnit("m/s/s");
		public static readonly AccelerationUnit KilometresPerSecondPerSecond	= GetUnit("km/s/s");
		public static readonly AccelerationUnit KilometresPerHourPerHour		= GetUnit("km/h/h");
		public static readonly AccelerationUnit CentimetresPerSecondPerSecond	= GetUnit("cm/s/s");
		public static readonly AccelerationUnit FeetPerSecondPerSecond			= GetUnit("ft/s/s");
		public static readonly AccelerationUnit FeetPerMinutePerMinute			= GetUnit("ft/min/min");
		public static readonly AccelerationUnit MilesPerHourPerHour				= GetUnit("mi/h/h");
		public static readonly AccelerationUnit GForce							= GetUnit("gn");

		#endregion

		#region Lookup

		/// <summary>
		/// Gets an acceleration unit based on its unit key.
		/// </summary>
		/// <exception cref="UnknownUnitException">If the key is unknown.</exception>
		public static AccelerationUnit GetUnit(string key)
		{
			AccelerationUnit unit;
			if (!TryGetUnit(key, out unit))
				throw new UnknownUnitException(key, "acceleration");
			return unit;
		}

		/// <summary>
		/// Gets an acceleration unit based on its unit key.
		/// </summary>
		public static bool TryGetUnit(string key, out AccelerationUnit unit)
		{
			// Keys not already cached are parsed as "length/time" (with an optional "^2" on the
			// time, so "m/s^2" means m/s/s) or "length/time/time".
			if (!umap.TryGetValue(key, out unit)) {
				var parts = key.Split(new char[] { '/' });
				if (parts.Length == 2) {
					LengthUnit l;
					TimeUnit t;
					string t2;
					if (!Length.TryGetUnit(parts[0], out l)) {
						unit = null;
						return false;
					}		
					t2 = parts[1];
					if (t2.EndsWith("^2"))
						t2 = t2.Substring(0, t2.Length - 2);
					if (!Time.TryGetUnit(t2, out t)) {
						unit = null;
						return false;
					}		
					// In the two-part form one time unit is used for both the velocity and the
					// acceleration, so "ft/s" and "ft/s^2" give the same unit.
					unit = new AccelerationUnit(Velocity.GetUnit(l, t), t);
				} else if (parts.Length == 3) {
					LengthUnit l;
					TimeUnit t1;
					TimeUnit t2;
					if (!Length.TryGetUnit(parts[0], out l)) {
						unit = null;
						return false;
					}		
					if (!Time.TryGetUnit(parts[1], out t1)) {
						unit = null;
						return false;
					}		
					if (!Time.TryGetUnit(parts[2], out t2)) {
						unit = null;
						return false;
					}		
					unit = new AccelerationUnit(Velocity.GetUnit(l, t1), t2);
				} else {
					unit = null;
					return false;
				}
				// GetOrAdd keeps the first instance stored under a key, so threads racing on one
				// key all get the same shared object.
				unit = umap.GetOrAdd(unit.Key, unit);
			}
			return true;
		}

		/// <summary>
		/// Gets an arbitrary acceleration unit based on its velocity and time units.
		/// </summary>
		public static AccelerationUnit GetUnit(VelocityUnit velocity, TimeUnit time)
		{
			if (velocity == null)
				throw new ArgumentNullException("velocity");
			if (time == null)
				throw new ArgumentNullException("time");
			AccelerationUnit unit;
			// Checking the map before constructing avoids building a throwaway instance on a cache
			// hit.
			if (!umap.TryGetValue(AccelerationUnit.GetCompositeKey(velocity, time), out unit)) {
				unit = new AccelerationUnit(velocity, time);
				unit = umap.GetOrAdd(unit.Key, unit);
			}
			return unit;
		}

		#endregion

		#region Convert
		
		/// <summary>
		/// Converts an acceleration value from one unit to another.
		/// </summary>
		public static double Convert(double value, AccelerationUnit from, AccelerationUnit to)
		{			
			// Factor is the size of the unit in m/s/s, velocity and time scales included. Example:
			// 1 km/h/h to m/s/s is 1 * (1000 / 3600 / 3600) / 1.
			return value * from.Factor / to.Factor;
		}
	
		/// <summary>
		/// Converts an acceleration value from one unit to another.
		/// </summary>
		public static double Convert(double value, string from, string to)
		{
			return Convert(value, GetUnit(from), GetUnit(to));
		}
		
		#endregion
	}
}
