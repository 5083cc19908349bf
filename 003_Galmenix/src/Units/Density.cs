/*
 * Caches density units, each a mass unit over a volume unit, and converts values between them. The
 * map starts empty, so every unit, including the common ones, is built by splitting a key at its
 * first '/' and resolving both halves through Mass and Volume. New units are added with GetOrAdd
 * so concurrent lookups share one instance. Conversion scales the mass part and the volume part
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Collections.Concurrent;

namespace Galmenix.Units
{
	public static class Density
	{
		#region Unit definitions

		static readonly ConcurrentDictionary<string, DensityUnit> umap = InitUnitMap();
		
		static ConcurrentDictionary<string, DensityUnit> InitUnitMap()
		{
			var q = new ConcurrentDictionary<string, DensityUnit>();
			return q;
		}

		#endregion

		#region Common units

		// Metric
		public static readonly DensityUnit KilogramsPerCubicMeter = GetUnit("kg/m^3");
		/// <summary>
		/// These must stay declared above commonUnits, whose initializer runs later in textual
		/// order and would otherwise capture nulls.
		/// </summary>
		public static readonly DensityUnit KilogramsPerLiter = GetUnit("kg/L");
		public static readonly DensityUnit GramsPerLiter = GetUnit("g/L");
		public static readonly DensityUnit GramsPerMilliliter = GetUnit("g/mL");
		
		// Imperial/US
		public static readonly DensityUnit OuncesPerCubicInch = GetUnit("oz/in^3");
		public static readonly DensityUnit PoundsPerCubicInch = GetUnit("lbm/in^3");
		public static readonly DensityUnit PoundsPerCubicFoot = GetUnit("lbm/ft^3");
		public static readonly DensityUnit PoundsPerGallonUS = GetUnit("lbm/gal");

		public static IEnumerable<DensityUnit> CommonUnits {
			get { return commonUnits; }
		}

		static readonly DensityUnit[] commonUnits = {
			PoundsPerCubicFoot, 
			PoundsPerCubicInch,
			KilogramsPerCubicMeter, 
			KilogramsPerLiter,
			GramsPerLiter, 
			GramsPerMilliliter,
		};

		#endregion

		#region Lookup

		/// <summary>
		/// Gets a density unit based on its unit key.
		/// </summary>
		/// <exception cref="UnknownUnitException">If the key is unknown.</exception>
		public static DensityUnit GetUnit(string key)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			DensityUnit unit;
			if (umap.TryGetValue(key, out unit))
				return unit;	
			// A result of -1 or 0 means there is no '/' or nothing before it, and the last index
			// means nothing follows it. For example, "kg/m^3" splits at index 2 into "kg" and
			// "m^3".
			int mk = key.IndexOf('/');
			if (mk <= 0 || mk >= key.Length - 1)
				throw new UnknownUnitException(key, "density");
			// Unknown halves throw from Mass or Volume rather than as an unknown density.
			var mass = Mass.GetUnit(key.Substring(0, mk));
			var volume = Volume.GetUnit(key.Substring(mk + 1));
			unit = new DensityUnit(mass, volume);
			unit = umap.GetOrAdd(unit.Key, unit);
			return unit;
		}
		
		/// <summary>
		/// Gets an arbitrary density unit based on its mass and volume units.
		/// </summary>
		public static DensityUnit GetUnit(MassUnit mass, VolumeUnit volume)
		{
			if (mass == null)
				throw new ArgumentNullException("mass");
			if (volume == null)
				throw new ArgumentNullException("volume");
			DensityUnit unit;
			if (!umap.TryGetValue(DensityUnit.GetCompositeKey(mass, volume), out unit)) {
				unit = new DensityUnit(mass, volume);
				unit = umap.GetOrAdd(unit.Key, unit);
			}
			return unit;
		}

		/// <summary>
		/// Gets a density unit based on its unit key.
		/// </summary>
		public static bool TryGetUnit(string key, out DensityUnit unit)
		{
			// Unlike GetUnit, a null key is not checked here, so ConcurrentDictionary throws
			// ArgumentNullException.
			if (!umap.TryGetValue(key, out unit)) {
				int mk = key.IndexOf('/');
				if (mk <= 0 || mk >= key.Length - 1)
					return false;
				MassUnit mass;
				if (!Mass.TryGetUnit(key.Substring(0, mk), out mass))
					return false;
				VolumeUnit volume;
				if (!Volume.TryGetUnit(key.Substring(mk + 1), out volume))
					return false;
				unit = new DensityUnit(mass, volume);
				unit = umap.GetOrAdd(unit.Key, unit);
			}
			return true;
		}

		#endregion

		#region Convert
		
		/// <summary>
		/// Converts a density value from one unit to another.
		/// </summary>
		public static double Convert(double value, DensityUnit from, DensityUnit to)
		{
			double massunitrat = Mass.Convert(value, from.Mass, to.Mass);
			// Converting one volume unit gives the denominator ratio. For example, 1 g/mL to kg/L
			// gives 0.001 kg / 0.001 L = 1.
			double volunitrat = Volume.Convert(1.0, from.Volume, to.Volume);	
			return (massunitrat / volunitrat);
		}

		/// <summary>
		/// Converts a density value from one unit to another.
		/// </summary>
		public static double Convert(double value, string from, string to)
		{
			return Convert(value, GetUnit(from), GetUnit(to));
		}

		#endregion
	}
}
