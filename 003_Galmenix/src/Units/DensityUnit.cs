using System;
using System.Linq;

namespace Galmenix.Units
{
	/// <summary>
	/// A unit for quantifying the density of a body.
	/// </summary>
	/// <remarks>
	/// Density units are composed of a mass unit and a volume unit.
	/// </remarks>
	public sealed class DensityUnit : IUnit
	{
		#region Fields

		MassUnit mass;						// Top numerator
		VolumeUnit volume;					// Denominator
		/// <summary>
		/// Multi-word keys are parenthesised, as GetCompositeKey shows.
		/// </summary>
		string key;							// mass.Key + "/" + volume.Key
		
		#endregion
		
		#region Properties

		/// <summary>
		/// The unit's lookup key. Unit keys uniquely identify a unit of this type,
		/// across all unit systems. 
		/// </summary>
		public string Key {
			get { return key; }
		}

		/// <summary>
		/// The unit's name, which can be shown to a user. 
		/// </summary>
		public string Name {
			get {
				return mass.Name + " per " + volume.Name;
			}
		}

		/// <summary>
		/// The unit's name, as a plural, which can be shown to a user. 
		/// </summary>
		public string PluralName {
			get { 
				// Only the mass part goes plural, as in "pounds per cubic foot".
				return mass.PluralName + " per " + volume.Name;
			}
		}

		/// <summary>
		/// The unit's symbol, which can be shown to a user. 
		/// </summary>
		public string Symbol {
			get {
				string massSym = mass.Symbol;
				string volSym = volume.Symbol;
				if (massSym.Contains(" "))
					massSym = "(" + massSym + ")";
				if (volSym.Contains(" "))
					volSym = "(" + volSym + ")";
				return massSym + "/" + volSym;
			}
		}

		/// <summary>
		/// Gets the density unit's left-hand numerator.
		/// </summary>
		public MassUnit Mass
		{
			get { return mass; }
		}

		/// <summary>
		/// Gets the density unit's right-hand denominator.
		/// </summary>
		public VolumeUnit Volume
		{
			get { return volume; }
		}

		#endregion

		#region Constructors
		
		internal DensityUnit(MassUnit mass, VolumeUnit volume)
		{
			// The key is fixed at construction because equality, hashing and the map all depend on
			// it.
			key = GetCompositeKey(mass, volume);
			this.mass = mass;
			this.volume = volume;
		}

		#endregion
		
		#region Public utilities

		internal static string GetCompositeKey(MassUnit mass, VolumeUnit volume)
		{
			string massSym = mass.Key;
			string volSym = volume.Key;
			if (massSym.Contains(" "))
				massSym = "(" + massSym + ")";
			if (volSym.Contains(" "))
				volSym = "(" + volSym + ")";
			return massSym + "/" + volSym;
		}

		#endregion

		#region Formatting, equatihg, and hashing

		/// <summary>
		/// See Object.ToString().
		/// </summary>
		public override string ToString()
		{
			return PluralName + " (" + Symbol + ")";
		}

		/// <summary>
		/// Determines whether the specified object is equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			var o = obj as DensityUnit;
			if (o == null)
				return false;
			return (key == o.key);
		}

		/// <summary>
		/// Gets a hash code for this object. Used internally by .NET hash-based collections.
		/// </summary>
		public override int GetHashCode()
		{
			return key.GetHashCode();
		}
		#endregion
	}
}
