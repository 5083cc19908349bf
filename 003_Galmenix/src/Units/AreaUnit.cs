using System;


namespace Galmenix.Units
{
	/// <summary>
	/// A unit for quantifying the amount of two-dimensional space that a body occupies.
	/// </summary>
	/// <remarks>
	/// <para>
	/// There are two kinds of AreaUnit instances: simple and composite. 
	/// </para>
	/// <para>
	/// A simple AreaUnit instance is a named unit (such as the acre or a metric-prefixed are)
	/// defined by Galmenix and obtained via the static Area.GetUnit() method.
	/// </para>
	/// <para>
	/// A composite AreaUnit instance is the square of a length unit, created on demand
	/// by Area.GetUnit(LengthUnit) or by parsing a key of the form "length^2".
	/// Composite instances are cached and shared.
	/// </para>
	/// </remarks>
	public sealed class AreaUnit : IUnit
	{
		#region Fields
		
		/// <summary>
		/// Square metres per unit, as the acre and are definitions show.
		/// </summary>
		double factor;				// Map unit to Primary
		string key, name, plural, abbr;

		#endregion

		#region Properties

		/// <summary>
		/// The unit's lookup key.
		/// </summary>
		public string Key {
			get { return key; }
		}

		/// <summary>
		/// The unit's name, which can be shown to a user. 
		/// </summary>
		public string Name {
			get { return name; }
		}

		/// <summary>
		/// The unit's name in plural form, which can be shown to a user.
		/// </summary>
		public string PluralName {
			get { return plural; }
		}

		/// <summary>
		/// The unit's symbol, which can be shown to a user.
		/// </summary>
		public string Symbol {
			get { return abbr; }
		}
		
		///<summary>
		///The unit-to-canonical conversion factor for this unit.
		///</summary>
		internal double Factor {
			get { return factor; }
		}

		#endregion

		#region Constructors

		internal AreaUnit(string key, string abbr, string name, string plural, double factor)
		{
			this.key = key;
			this.name = name;
			this.plural = plural;
			this.abbr = abbr;
			this.factor = factor;
		}
		
		internal AreaUnit(MetricPrefix prefix, AreaUnit ubase)
		{
			var abbr = Metric.GetSymbol(prefix);
			var name = Metric.GetName(prefix);
			this.key = abbr + ubase.Key;
			this.name = name + ubase.Name;
			this.plural = name + ubase.PluralName;
			this.abbr = abbr + ubase.Symbol;
			// The prefix scale multiplies the are's factor: for hecto, 100 × 100 = 10000.
			this.factor = Metric.Scale(1, prefix, MetricPrefix.Base) * ubase.Factor;
		}

		internal AreaUnit(LengthUnit ubase)
		{
			this.key = GetCompositeKey(ubase);
			this.name = "square " + ubase.Name;
			this.plural = "square " + ubase.PluralName;
			this.abbr = ubase.Symbol + "²";
			this.factor = ubase.Factor;
			// Squaring the length factor makes area scale correctly: a 1000 length factor gives
			// 1,000,000.
			factor *= factor;
		}

		#endregion
		
		#region Public utilities

		internal static string GetCompositeKey(LengthUnit ubase) 
		{
			return ubase.Key + "^2";
		}

		#endregion

		#region Formatting, equatihg, and hashing

		/// <summary>
		/// See Object.ToString().
		/// </summary>
		public override string ToString()
		{
			return plural + " (" + abbr + ")";
		}

		/// <summary>
		/// Determines whether the specified object is equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			var o = obj as AreaUnit;
			if (o == null)
				return false;
			// Equality and hashing use only the key, so two instances with one key act as the same
			// unit.
			return (key == o.Key);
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
