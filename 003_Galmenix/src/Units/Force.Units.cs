/*
 * Registers force units, including units built from a mass and an acceleration, and converts
 * values between them through each unit's factor. InitUnitMap seeds a concurrent map during type
 * initialization and reads Mass and Acceleration units, so those types initialize first. This map
 * also grows at runtime. GetUnit(mass, acceleration), and TryGetUnit given a "mass-acceleration"
 * key, create a composite ForceUnit and add it with GetOrAdd, so racing callers all receive the
 * stored instance. ForceUnit records its mass and acceleration parts only when it is built from
 * them.
 */
namespace Galmenix.Units {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections.Concurrent;
  using System.Collections.Generic;

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Enum extensions." )]
  public static class Force {
    /// <summary>
    /// Concurrent because composite units are added after initialization, possibly from several
    /// threads. It is declared before the unit fields so they can read it.
    /// </summary>
    private static readonly ConcurrentDictionary<string, ForceUnit> umap
      = InitUnitMap();

    public static readonly ForceUnit Newtons = Force.GetUnit( "N" );
    public static readonly ForceUnit Pounds = Force.GetUnit( "lbf" );
    public static readonly ForceUnit Dynes = Force.GetUnit( "dyn" );

    private static ConcurrentDictionary<string, ForceUnit> InitUnitMap() {
      var map = new ConcurrentDictionary<string, ForceUnit>();

      // Each factor is the mass factor times the acceleration factor. For example, lbf is the
      // Mass.Pounds factor (0.45359237) times the GForce factor.
      Define( map, "dyn", "dyn", "dyne", "dynes", Mass.Grams, Acceleration.CentimetresPerSecondPerSecond );
      Define( map, "pdl", "pdl", "poundal", "poundals", Mass.Pounds, Acceleration.FeetPerSecondPerSecond );
      Define( map, "lbf", "lbf", "pound", "pounds", Mass.Pounds, Acceleration.GForce );
      Define( map, "kp", "kp", "kilopond", "kiloponds", Mass.Kilograms, Acceleration.GForce );
      ForceUnit ubase = Define( map, "N", "N", "newton", "newtons", Mass.Kilograms, Acceleration.MetresPerSecondPerSecond );
      Define( map, MetricPrefix.Yotta, ubase );
      Define( map, MetricPrefix.Zetta, ubase );
      Define( map, MetricPrefix.Exa, ubase );
      Define( map, MetricPrefix.Peta, ubase );
      Define( map, MetricPrefix.Tera, ubase );
      Define( map, MetricPrefix.Giga, ubase );
      Define( map, MetricPrefix.Mega, ubase );
      Define( map, MetricPrefix.Kilo, ubase );
      Define( map, MetricPrefix.Hecto, ubase );
      Define( map, MetricPrefix.Deca, ubase );
      Define( map, MetricPrefix.Deci, ubase );
      Define( map, MetricPrefix.Centi, ubase );
      Define( map, MetricPrefix.Milli, ubase );
      Define( map, MetricPrefix.Micro, ubase );
      Define( map, MetricPrefix.Nano, ubase );
      Define( map, MetricPrefix.Pico, ubase );
      Define( map, MetricPrefix.Femto, ubase );
      Define( map, MetricPrefix.Atto, ubase );
      Define( map, MetricPrefix.Zepto, ubase );
      Define( map, MetricPrefix.Yocto, ubase );

      return map;
    }

    private static ForceUnit Define(
      IDictionary<string, ForceUnit> map, MetricPrefix prefix, ForceUnit ubase) {
      var u = new ForceUnit( prefix, ubase );
      map[u.Key] = u;
      return u;
    }

    private static ForceUnit Define(
      IDictionary<string, ForceUnit> map, string key, string symbol, string name,
      string plural, MassUnit mass, AccelerationUnit acceleration) {
      var u = new ForceUnit( key, symbol, name, plural, mass, acceleration );
      map[u.Key] = u;
      return u;
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, ForceUnit from, ForceUnit to) {
      if ( from == null ) {
        throw new ArgumentNullException( "from" );
      }
      if ( to == null ) {
        throw new ArgumentNullException( "to" );
      }
      // Example: 1 lbf to pdl is the lbf factor divided by the pdl factor. Both share Mass.Pounds,
      // so the result is the GForce factor over the FeetPerSecondPerSecond factor.
      return value * from.Factor / to.Factor;
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, string from, string to) {
      if ( string.IsNullOrEmpty( from ) ) {
        throw new ArgumentNullException( "from" );
      }
      if ( string.IsNullOrEmpty( to ) ) {
        throw new ArgumentNullException( "to" );
      }
      return Convert( value, GetUnit( from ), GetUnit( to ) );
    }

    public static ForceUnit GetUnit(MassUnit mass, AccelerationUnit acceleration) {
      if ( mass == null ) {
        throw new ArgumentNullException( "mass" );
      }
      if ( acceleration == null ) {
        throw new ArgumentNullException( "acceleration" );
      }

      // The composite key always contains a hyphen, so it never equals "N". Kilograms with
      // MetresPerSecondPerSecond therefore yields a separate unit that does not compare equal to
      // Newtons, although their factors match.
      string key = ForceUnit.GetCompositeKey( mass, acceleration );
      ForceUnit unit;
      // The first TryGetValue avoids building a unit when one is already cached. GetOrAdd then
      // keeps whichever instance was stored first.
      if ( !umap.TryGetValue( key, out unit ) ) {
        unit = new ForceUnit( mass, acceleration );
        unit = umap.GetOrAdd( unit.Key, unit );
      }
      return unit;
    }

    /// <summary>
    /// Get the unit associated with the specified key
    /// </summary>
    public static ForceUnit GetUnit(string key) {
      if ( string.IsNullOrEmpty( key ) ) {
        throw new ArgumentNullException( "key" );
      }

      ForceUnit unit;
      if ( !TryGetUnit( key, out unit ) ) {
        throw new UnknownUnitException( key, "force" );
      }
      return unit;
    }

    /// <summary>
    /// Attempt to the unit associated with the specified key if the
    /// key is a registered unit key.
    /// </summary>
    public static bool TryGetUnit(string key, out ForceUnit unit) {
      // A direct lookup comes first; a null key makes TryGetValue throw ArgumentNullException.
      if ( !umap.TryGetValue( key, out unit ) ) {
        // Parse a composite key.
        int hyphen = key.IndexOf( '-' );
        // Splits at the first hyphen, which needs at least one character on each side. For
        // example, "kg-abc" gives mass key "kg" and acceleration key "abc", while "-abc" and "kg-"
        // fail.
        if ( hyphen <= 0 || hyphen >= key.Length - 1 ) {
          unit = null;
          return false;
        }
        MassUnit mass;
        if ( !Mass.TryGetUnit( key.Substring( 0, hyphen ), out mass ) ) {
          unit = null;
          return false;
        }
        AccelerationUnit acceleration;
        // Everything after the first hyphen, including any further hyphens, is treated as the
        // acceleration key.
        if ( !Acceleration.TryGetUnit( key.Substring( hyphen + 1 ), out acceleration ) ) {
          unit = null;
          return false;
        }
        unit = new ForceUnit( mass, acceleration );
        // Each successfully parsed key is stored permanently, so a later lookup of the same key
        // hits the map directly.
        unit = umap.GetOrAdd( unit.Key, unit );
      }
      return true;
    }
  }

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Unit type and enum extensions." )]
  public sealed class ForceUnit : IUnit {
    private MassUnit mass;
    private AccelerationUnit acceleration;
    private string key;
    private string symbol;
    private string name;
    private string plural;
    private double factor;

    public string Key {
      get {
        return key;
      }
    }

    public string Name {
      get {
        return name;
      }
    }

    public string PluralName {
      get {
        return plural;
      }
    }

    public string Symbol {
      get {
        return symbol;
      }
    }

    public MassUnit Mass {
      get {
        return mass;
      }
    }

    public AccelerationUnit Acceleration {
      get {
        return acceleration;
      }
    }

    internal double Factor {
      get {
        return factor;
      }
    }

    internal ForceUnit(
      string key, string symbol, string name, string plural, MassUnit mass, AccelerationUnit acceleration) {
      this.key = key;
      this.symbol = symbol;
      this.name = name;
      this.plural = plural;
      this.mass = mass;
      this.acceleration = acceleration;
      this.factor = mass.Factor * acceleration.Factor;
    }

    internal ForceUnit(
      MassUnit mass, AccelerationUnit acceleration) {
      this.key = GetCompositeKey( mass, acceleration );
      this.symbol = mass.Symbol + "·" + acceleration.Symbol;
      this.name = mass.Name + " " + acceleration.Name;
      // Only the acceleration part is pluralized, the reverse of EnergyUnit's composite naming.
      this.plural = mass.Name + " " + acceleration.PluralName;
      this.mass = mass;
      this.acceleration = acceleration;
      this.factor = mass.Factor * acceleration.Factor;
    }

    internal ForceUnit(MetricPrefix prefix, ForceUnit ubase) {
      string prefixName = Metric.GetName( prefix );
      this.key = Metric.GetKey( prefix ) + ubase.Key;
      this.name = prefixName + ubase.Name;
      this.plural = prefixName + ubase.PluralName;
      this.symbol = Metric.GetSymbol( prefix ) + ubase.Symbol;
      // Leaves mass and acceleration null, so Mass and Acceleration return null for every prefixed
      // unit.
      this.factor = Metric.Scale( 1.0, prefix, MetricPrefix.Base ) * ubase.Factor;
    }

    internal static string GetCompositeKey(MassUnit mass, AccelerationUnit acceleration) {
      // No parentheses are added. A mass key with a space, such as "lg t", appears as is, and
      // TryGetUnit still splits the result at the first hyphen.
      return mass.Key + "-" + acceleration.Key;
    }

    public override string ToString() {
      return plural + " (" + symbol + ")";
    }

    public override bool Equals(object obj) {
      var unit = obj as ForceUnit;
      if ( unit == null ) {
        return false;
      }
      // Equality compares keys only, matching GetHashCode.
      return this.key == unit.key;
    }

    public override int GetHashCode() {
      return key.GetHashCode();
    }
  }
}
