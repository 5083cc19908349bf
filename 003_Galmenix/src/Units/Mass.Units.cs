/*
 * Keeps a fixed table of mass units keyed by unit key and converts values between them through
 * factors in kilograms. The gram, base of all prefixed entries, has factor 1.0e-3. The plain
 * Dictionary is filled once during type initialization and only read afterwards. Force reads
 * Mass.Pounds, Grams and Kilograms when it builds its own units. MassUnit holds the key, names,
 * symbol and factor, and compares equal by key.
 */
namespace Galmenix.Units {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections.Generic;

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Enum extensions." )]
  public static class Mass {
    /// <summary>
    /// Declared first so the unit fields below, which initialize in textual order, find the map
    /// already built.
    /// </summary>
    private static readonly Dictionary<string, MassUnit> umap
      = InitUnitMap();

    /// <summary>
    /// "kg", "mg" and "ug" exist only if the prefixed keys from Metric.GetKey plus "g" match them;
    /// otherwise initialization throws.
    /// </summary>
    public static readonly MassUnit Grams = Mass.GetUnit( "g" );
    public static readonly MassUnit Kilograms = Mass.GetUnit( "kg" );
    public static readonly MassUnit Milligrams = Mass.GetUnit( "mg" );
    public static readonly MassUnit Micrograms = Mass.GetUnit( "ug" );
    /// <summary>
    /// Key "lbm" names pound-mass, distinct from Force's "lbf".
    /// </summary>
    public static readonly MassUnit Pounds = Mass.GetUnit( "lbm" );
    public static readonly MassUnit Ounces = Mass.GetUnit( "oz" );

    /// <summary>
    /// Must follow the fields it lists, or the array would hold nulls.
    /// </summary>
    private static readonly MassUnit[] commonUnits = new MassUnit[] {
      Grams,
      Kilograms,
      Pounds,
      Ounces
    };

    public static IEnumerable<MassUnit> CommonUnits {
      get {
        return Mass.commonUnits;
      }
    }

    private static Dictionary<string, MassUnit> InitUnitMap() {
      var map = new Dictionary<string, MassUnit>();

      // Example: 1 lbm in ounces is 0.45359237 / 0.028349523125 = 16.
      Define( map, "lbm", "lbm", "pound", "pounds", 0.45359237 );
      Define( map, "oz", "oz", "ounce", "ounces", 0.028349523125 );
      Define( map, "gr", "gr", "grain", "grains", 6.479891000000001e-05 );
      // Stone and the tons are written as gram amounts times 0.001 to land on the kilogram scale.
      // For example, 6350.29318 × 0.001 = 6.35029318 for the stone.
      Define( map, "st", "st", "stone", "stone", 6350.29318 * 0.001 );
      // Keys "lg t" and "sh t" contain a space, and lookups must match them exactly, space
      // included.
      Define( map, "lg t", "lg t", "long ton", "long tons", 1016046.9088 * 0.001 );
      Define( map, "sh t", "sh t", "short ton", "short tons", 907184.74 * 0.001 );
      MassUnit ubase = Define( map, "g", "g", "gram", "grams", 1.0e-3 );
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

    private static MassUnit Define(
      IDictionary<string, MassUnit> map, MetricPrefix prefix, MassUnit ubase) {
      var u = new MassUnit( prefix, ubase );
      map[u.Key] = u;
      return u;
    }

    private static MassUnit Define(
      IDictionary<string, MassUnit> map, string key, string abbr, string name,
      string plural, double factor) {
      var u = new MassUnit( key, abbr, name, plural, factor );
      map[u.Key] = u;
      return u;
    }

    /// <summary>
    /// Get the unit associated with the specified key
    /// </summary>
    public static MassUnit GetUnit(string key) {
      // Empty keys are rejected here, although TryGetUnit alone would return false for them.
      if ( string.IsNullOrEmpty( key ) ) {
        throw new ArgumentNullException( "key" );
      }

      MassUnit unit;
      if ( !TryGetUnit( key, out unit ) ) {
        throw new UnknownUnitException( key, "mass" );
      }
      return unit;
    }

    /// <summary>
    /// Attempt to the unit associated with the specified key if the
    /// key is a registered unit key.
    /// </summary>
    public static bool TryGetUnit(string key, out MassUnit unit) {
      // Null is checked explicitly and thrown as ArgumentNullException before the dictionary
      // lookup.
      if ( key == null ) {
        throw new ArgumentNullException( "key" );
      }

      return umap.TryGetValue( key, out unit );
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, MassUnit from, MassUnit to) {
      if ( from == null ) {
        throw new ArgumentNullException( "from" );
      }
      if ( to == null ) {
        throw new ArgumentNullException( "to" );
      }

      // Multiplies onto the kilogram scale, then divides back out of it into the target unit.
      return value * from.Factor / to.Factor;
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, string from, string to) {
      // Both keys go through GetUnit, so null, empty or unknown keys throw before any arithmetic.
      return Convert( value,
        GetUnit( from ),
        GetUnit( to ) );
    }
  }

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Enum extensions." )]
  public sealed class MassUnit : IUnit {
    private string key;
    private string name;
    private string plural;
    private string abbr;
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
        return abbr;
      }
    }

    internal double Factor {
      get {
        return factor;
      }
    }

    internal MassUnit(
      string key, string abbr, string name, string plural, double factor) {
      this.key = key;
      this.name = name;
      this.plural = plural;
      this.abbr = abbr;
      this.factor = factor;
    }

    /// <summary>
    /// The key, names and symbol put the prefix's parts in front of the base unit's. The factor is
    /// 1.0 scaled from the prefix to MetricPrefix.Base, times the base factor.
    /// </summary>
    internal MassUnit(MetricPrefix prefix, MassUnit ubase) {
      string prefixName = Metric.GetName( prefix );
      this.key = Metric.GetKey( prefix ) + ubase.Key;
      this.name = prefixName + ubase.Name;
      this.plural = prefixName + ubase.PluralName;
      this.abbr = Metric.GetSymbol( prefix ) + ubase.Symbol;
      this.factor = Metric.Scale( 1.0, prefix, MetricPrefix.Base ) * ubase.Factor;
    }

    public override string ToString() {
      return plural + " (" + abbr + ")";
    }

    public override bool Equals(object obj) {
      MassUnit unit = obj as MassUnit;
      if ( unit == null ) {
        return false;
      }
      // Equality and GetHashCode use only the key.
      return key == unit.key;
    }

    public override int GetHashCode() {
      return key.GetHashCode();
    }
  }
}
