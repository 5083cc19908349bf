/*
 * Keeps a fixed table of length units keyed by unit key and converts values between them through
 * factors expressed in meters; the meter has factor 1.0. The table is a plain Dictionary, filled
 * once during type initialization and only read afterwards. The named static fields and the
 * CommonUnits list are resolved from it in declaration order. LengthUnit holds a unit's key,
 * names, symbol and factor, and compares equal by key.
 */
namespace Galmenix.Units {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections.Generic;

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Enum extensions." )]
  public static class Length {
    /// <summary>
    /// Must stay above every field that calls GetUnit, since static initializers run in textual
    /// order.
    /// </summary>
    private static readonly Dictionary<string, LengthUnit> umap
      = InitUnitMap();

    public static readonly LengthUnit Meters = Length.GetUnit( "m" );
    public static readonly LengthUnit Kilometers = Length.GetUnit( "km" );
    public static readonly LengthUnit Centimeters = Length.GetUnit( "cm" );
    public static readonly LengthUnit Millimeters = Length.GetUnit( "mm" );
    /// <summary>
    /// Keys such as "um" and "km" exist only if Metric.GetKey for that prefix plus "m" yields them.
    /// Otherwise type initialization fails with UnknownUnitException inside a
    /// TypeInitializationException.
    /// </summary>
    public static readonly LengthUnit Micrometers = Length.GetUnit( "um" );
    public static readonly LengthUnit Nanometers = Length.GetUnit( "nm" );
    public static readonly LengthUnit Yards = Length.GetUnit( "yd" );
    public static readonly LengthUnit Feet = Length.GetUnit( "ft" );
    public static readonly LengthUnit Inches = Length.GetUnit( "in" );
    public static readonly LengthUnit Miles = Length.GetUnit( "mi" );

    /// <summary>
    /// Declared after the fields it lists; placed above them, the array would hold nulls.
    /// </summary>
    private static readonly LengthUnit[] commonUnits = new LengthUnit[] {
      Inches,
      Feet,
      Meters,
      Centimeters
    };

    /// <summary>
    /// Yields Inches, Feet, Meters and Centimeters, in that order.
    /// </summary>
    public static IEnumerable<LengthUnit> CommonUnits {
      get {
        return Length.commonUnits;
      }
    }

    private static Dictionary<string, LengthUnit> InitUnitMap() {
      var map = new Dictionary<string, LengthUnit>();

      // Factors are meters per unit. The map[...] = assignment overwrites, so a repeated key
      // silently keeps the later entry.
      Define( map, "yd", "yd", "yard", "yards", 0.9144 );
      Define( map, "ft", "ft", "foot", "feet", 0.3048 );
      Define( map, "in", "in", "inch", "inches", 0.0254 );
      Define( map, "th", "th", "thou", "thou", 2.54e-5 );
      Define( map, "ch", "ch", "chain", "chains", 20.1168 );
      Define( map, "fur", "fur", "furlong", "furlongs", 201.168 );
      Define( map, "mi", "mi", "mile", "miles", 1609.344 );
      Define( map, "lea", "lea", "league", "leagues", 4828.032 );
      // Key "A" differs from the symbol "Å", so lookups must use the ASCII key.
      Define( map, "A", "Å", "ångström", "ångströms", 1e-10 );
      LengthUnit ubase = Define( map, "m", "m", "meter", "meters", 1.0 );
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

    private static LengthUnit Define(
      IDictionary<string, LengthUnit> map, MetricPrefix prefix, LengthUnit ubase) {
      var u = new LengthUnit( prefix, ubase );
      map[u.Key] = u;
      return u;
    }

    private static LengthUnit Define(
      IDictionary<string, LengthUnit> map, string key,  string abbr, string name,
      string plural, double factor) {
      var u = new LengthUnit( key, abbr, name, plural, factor );
      map[u.Key] = u;
      return u;
    }

    /// <summary>
    /// Get the unit associated with the specified key
    /// </summary>
    public static LengthUnit GetUnit(string key) {
      if ( string.IsNullOrEmpty( key ) ) {
        throw new ArgumentNullException( "key" );
      }

      LengthUnit unit;
      if ( !TryGetUnit( key, out unit ) ) {
        throw new UnknownUnitException( key, "length" );
      }
      return unit;
    }

    /// <summary>
    /// Attempt to the unit associated with the specified key if the
    /// key is a registered unit key.
    /// </summary>
    public static bool TryGetUnit(string key, out LengthUnit length) {
      // A null key makes Dictionary.TryGetValue throw ArgumentNullException; an empty key just
      // returns false.
      return umap.TryGetValue( key, out length );
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, LengthUnit from, LengthUnit to) {
      // Example: 3 ft to in is 3 × 0.3048 / 0.0254 = 36. There are no null checks here, so a null
      // unit fails with NullReferenceException.
      return value * from.Factor / to.Factor;
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, string from, string to) {
      // GetUnit rejects null, empty and unknown keys before any conversion.
      return Convert( value,
        GetUnit( from ),
        GetUnit( to ) );
    }
  }

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Enum extensions." )]
  public sealed class LengthUnit : IUnit {
    /// <summary>
    /// These fields are set only in the constructors and never changed afterwards.
    /// </summary>
    private string key;
    private string name;
    private string plural;
    private string sym;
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
        return sym;
      }
    }

    /// <summary>
    /// The multiplier to meters, read by Convert.
    /// </summary>
    internal double Factor {
      get {
        return factor;
      }
    }

    internal LengthUnit(
      string key, string sym, string name, string plural, double factor) {
      this.key = key;
      this.name = name;
      this.plural = plural;
      this.sym = sym;
      this.factor = factor;
    }

    /// <summary>
    /// The key, names and symbol are the prefix's parts joined to the base unit's. The factor is
    /// 1.0 scaled from the prefix to MetricPrefix.Base, times the base factor.
    /// </summary>
    internal LengthUnit(MetricPrefix prefix, LengthUnit ubase) {
      string prefixName = Metric.GetName( prefix );
      this.key = Metric.GetKey( prefix ) + ubase.Key;
      this.name = prefixName + ubase.Name;
      this.plural = prefixName + ubase.PluralName;
      this.sym = Metric.GetSymbol( prefix ) + ubase.Symbol;
      this.factor = Metric.Scale( 1.0, prefix, MetricPrefix.Base ) * ubase.Factor;
    }

    public override string ToString() {
      // Example output: "feet (ft)".
      return plural + " (" + sym + ")";
    }

    public override bool Equals(object obj) {
      LengthUnit unit = obj as LengthUnit;
      if ( unit == null ) {
        return false;
      }
      // Equality uses the key only, so units with equal keys count as the same even if their
      // factors differ.
      return key == unit.key;
    }

    public override int GetHashCode() {
      return key.GetHashCode();
    }
  }
}
