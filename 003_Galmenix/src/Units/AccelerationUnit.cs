using System;
using System.Linq;

namespace Galmenix.Units
{
	/// <summary>
	/// A unit for quantifying the acceleration of a body.
	/// </summary>
	/// <remarks>
	/// <para>
	/// There are two kinds of AccelerationUnit instances: simple and composite. 
	/// </para>
	/// <para>
	/// A simple instance is a named unit (such as G-force) defined by Galmenix and
	/// obtained via the static Acceleration.GetUnit() method.
	/// </para>
	/// <para>
	/// A composite instance is created on demand from a velocity unit and a time unit,
	/// either by parsing a composite key or through Acceleration.GetUnit(VelocityUnit, TimeUnit).
	/// Composite instances are cached and shared.
	/// </para>
	/// </remarks>
	public sealed class AccelerationUnit : IUnit
	{
		#region Fields

		VelocityUnit velocity;		// Top numerator
		TimeUnit time;				// Bottom denominator
		/// <summary>
		/// Null for composite units; Key then builds the composite key on demand, and the same
		/// holds for symbol, name and plural below.
		/// </summary>
		string key;					// u.Velocity.Length.Key + "/" + u.Velocity.Time.Key + "/" + u.Time.Key
		string symbol;				// u.Velocity.Length.Symbol + "/" + u.Velocity.Time.Symbol + "/" + u.Time.Symbol
		string name;				// velocity.Name + " per " + time.Name
		string plural;				// velocity.PluralName + " per " + time.Name
		/// <summary>
		/// For gn this is 9.80665 instead of a product.
		/// </summary>
		double factor;				// Effectively: (u.Velocity.Factor / u.Time.Factor)

		#endregion

		#region Properties

		/// <summary>
		/// The unit's lookup key.
		/// </summary>
		public string Key {
			get { return key ?? GetCompositeKey(velocity, time); }
		}

		/// <summary>
		/// The unit's name, which can be shown to a user. 
		/// </summary>
		public string Name 
		{
			get { return name ?? velocity.Name + " per " + time.Name;  }
		}

		/// <summary>
		/// The unit's name in plural form, which can be shown to a user.
		/// </summary>
		public string PluralName {
			get { return plural ?? velocity.PluralName + " per " + time.Name; }
		}

		/// <summary>
		/// The unit's symbol, which can be shown to a user.
		/// </summary>
		public string Symbol
		{
			get {
				if (symbol != null)
					return symbol;
				string velSym = velocity.Length.Symbol;
				string timeSym = time.Symbol;
				// Multi-word symbols are parenthesised so the slash and middle dot bind around the
				// whole symbol.
				bool timeMulti = timeSym.Contains(" ");
				bool velTimeSame = (velocity.Time == time);
				if (timeMulti)
					timeSym = "(" + timeSym + ")";
				if (velSym.Contains(" "))
					velSym = "(" + velSym + ")";
				// When velocity and acceleration share a time unit, for example m/s/s, the symbol
				// collapses to "m/s²".
				if (velTimeSame)
					return velSym + "/" + timeSym + "²";
				string velTimeSym = velocity.Time.Symbol;
				if (velTimeSym.Contains(" "))
					velTimeSym = "(" + velTimeSym + ")";
				// Different time units give a form such as "ft/(min·s)".
				return velSym + "/(" + velTimeSym + "·" + timeSym + ")";
			}
		}

		/// <summary>
		/// The acceleration unit's velocity unit component.
		/// </summary>
		public VelocityUnit Velocity 
		{
			get { return velocity; }
		}

		/// <summary>
		/// The acceleration unit's time unit component.
		/// </summary>
		public TimeUnit Time
		{
			get { return time; }
		}

		///<summary>
		///The unit-to-canonical conversion factor for this unit.
		///</summary>
		///<remarks>
		///Effectively: (velocity.Factor / time.Factor).
		///</remarks>
		internal double Factor {
			get { return factor; }
		}

		#endregion

		#region Constructors

		internal AccelerationUnit(VelocityUnit velocity, TimeUnit time)
		{
			this.velocity = velocity;
			this.time = time;
			// Composite factors are a quotient: a velocity factor of 6 with a time factor of 3
			// gives 2.
			this.factor = velocity.Factor / time.Factor;
		}

		internal AccelerationUnit(string key, string symbol, string name, string plural, VelocityUnit velocity, TimeUnit time, double factor)
		{
			this.key = key;
			this.symbol = symbol;
			this.name = name;
			this.plural = plural;
			this.velocity = velocity;
			this.time = time;
			this.factor = factor;
		}

		#endregion
		
		#region Public utilities

		internal static string GetCompositeKey(VelocityUnit velocity, TimeUnit time)
		{
			// The key uses the same parenthesising rule as Symbol, so multi-word keys stay
			// unambiguous when split on '/'.
			string velSym = velocity.Length.Key;
			string timeSym = time.Key;
			string velTimeSym = velocity.Time.Key;
			if (velSym.Contains(" "))
				velSym = "(" + velSym + ")";
			if (timeSym.Contains(" "))
				timeSym = "(" + timeSym + ")";
			if (velTimeSym.Contains(" "))
				velTimeSym = "(" + velTimeSym + ")";
			return velSym + "/" + velTimeSym + "/" + timeSym;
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
			if (object.ReferenceEquals(this, obj))
				return true;
			// Equality goes through the == operator on the cast value, so a non-AccelerationUnit
			// gives null on the right-hand side.
			return (this == (obj as AccelerationUnit));
		}

		/// <summary>
		/// Gets a hash code for this object. Used internally by .NET hash-based collections.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashing by Key matches the map, where one key names exactly one cached instance.
			return Key.GetHashCode();
		}

		#endregion
	}
}
