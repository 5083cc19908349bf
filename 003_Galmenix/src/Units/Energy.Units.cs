/*
 * Registers energy units in a map keyed by unit key and converts values between them through each
 * unit's factor. InitUnitMap fills the map once during type initialization. It adds fixed-factor
 * units, units built from a Force unit and a Length unit, and metric-prefixed variants of the
 * joule. The public unit fields then read from that map, so they depend on it being built first.
 * GetUnit and TryGetUnit resolve keys, Convert multiplies by the source factor and divides by the
 * target factor, and EnergyUnit compares equal by key alone.
 */
namespace Galmenix.Units {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections.Concurrent;
  using System.Collections.Generic;

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Enum extensions." )]
  public static class Energy {
    /// <summary>
    /// Built by InitUnitMap during type initialization. Static initializers run in textual order,
    /// so this field must stay above the unit fields; otherwise GetUnit would read a null map and
    /// type initialization would fail.
    /// </summary>
    private static readonly ConcurrentDictionary<string, EnergyUnit> umap
      = InitUnitMap();

    /// <summary>
    /// Each lookup throws during type initialization if its key is missing. "kJ" exists only if the
    /// Kilo entry's Metric.GetKey prefix plus "J" yields that key.
    /// </summary>
    public static readonly EnergyUnit Joules = Energy.GetUnit( "J" );
    public static readonly EnergyUnit Kilojoules = Energy.GetUnit( "kJ" );
    public static readonly EnergyUnit BTUs = Energy.GetUnit( "BTU" );
    public static readonly EnergyUnit Ergs = Energy.GetUnit( "erg" );

    private static ConcurrentDictionary<string, EnergyUnit> InitUnitMap() {
      var map = new ConcurrentDictionary<string, EnergyUnit>();

      // The map[...] = assignment overwrites, so a repeated key keeps the last entry. The "[TH]"
      // variants reuse the plain entries' symbols, so only their keys tell them apart.
      Define( map, "BTU", "BTU", "British thermal unit", "British thermal units", 1055.05585262 );
      Define( map, "BTU [TH]", "BTU", "British thermal unit", "British thermal units", 1054.35026444 );
      Define( map, "cal", "cal", "calorie", "calories", 4.1868 );
      Define( map, "cal [TH]", "cal", "calorie", "calories", 4.184 );
      // The erg factor is the dyne factor times the centimeter factor times 1.0, so it follows
      // whatever the Force and Length tables hold.
      Define( map, "erg", "erg", "erg", "ergs", Force.Dynes, Length.Centimeters, 1.0 );
      // The joule is the base for the twenty prefixed entries that follow.
      EnergyUnit ubase = Define( map, "J", "J", "joule", "joules", Force.Newtons, Length.Meters, 1.0 );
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

    private static EnergyUnit Define(
      IDictionary<string, EnergyUnit> map, MetricPrefix prefix, EnergyUnit ubase) {
      var u = new EnergyUnit( prefix, ubase );
      map[u.Key] = u;
      return u;
    }

    private static EnergyUnit Define(
      IDictionary<string, EnergyUnit> map, string key, string symbol, string name,
      string plural, double factor) {
      var u = new EnergyUnit( key, symbol, name, plural, factor );
      map[u.Key] = u;
      return u;
    }

    private static EnergyUnit Define(
      IDictionary<string, EnergyUnit> map, string key, string symbol, string name,
      string plural, ForceUnit force, LengthUnit length, double factor) {
      var u = new EnergyUnit( key, symbol, name, plural, force, length, factor );
      map[u.Key] = u;
      return u;
    }

    /// <summary>
    /// Get the unit associated with the specified key
    /// </summary>
    public static EnergyUnit GetUnit(string key) {
      // An empty key is rejected with ArgumentNullException, the same as a null one.
      if ( string.IsNullOrEmpty( key ) ) {
        throw new ArgumentNullException( "key" );
      }

      EnergyUnit unit;
      if ( !TryGetUnit( key, out unit ) ) {
        throw new UnknownUnitException( key, "energy" );
      }
      return unit;
    }

    /// <summary>
    /// Attempt to the unit associated with the specified key if the
    /// key is a registered unit key.
    /// </summary>
    public static bool TryGetUnit(string key, out EnergyUnit unit) {
      // An empty or unknown key gives false; a null key makes ConcurrentDictionary.TryGetValue
      // throw ArgumentNullException.
      return umap.TryGetValue( key, out unit );
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, EnergyUnit from, EnergyUnit to) {
      if ( from == null ) {
        throw new ArgumentNullException( "from" );
      }
      if ( to == null ) {
        throw new ArgumentNullException( "to" );
      }

      // The value is scaled to the common base and back. For example, 1 BTU to cal is 1 ×
      // 1055.05585262 / 4.1868, about 252.
      return value * from.Factor / to.Factor;
    }

    /// <summary>
    /// Convert a value between two units.
    /// </summary>
    public static double Convert(double value, string from, string to) {
      // Both keys go through GetUnit, so a null, empty or unknown key throws before any
      // arithmetic.
      return Convert( value,
        GetUnit( from ),
        GetUnit( to ) );
    }
  }

  [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules",
    "SA1402:FileMayOnlyContainASingleClass",
    Justification = "Reviewed: Unit type and enum extensions." )]
  public sealed class EnergyUnit : IUnit {
    private string key;
    private string name;
    private string plural;
    private string symbol;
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

    internal double Factor {
      get {
        return factor;
      }
    }

    internal EnergyUnit(
      string key, string abbr, string name, string plural, double factor) {
      this.key = key;
      this.name = name;
      this.plural = plural;
      this.symbol = abbr;
      this.factor = factor;
    }

    internal EnergyUnit(
      string key, string abbr, string name, string plural, ForceUnit force,
      LengthUnit length, double factor) {
      this.key = key;
      this.symbol = abbr;
      this.name = name;
      this.plural = plural;
      this.factor = force.Factor * length.Factor * factor;
    }

    internal EnergyUnit(ForceUnit force, LengthUnit length) {
      this.key = GetCompositeKey( force, length );
      this.name = force.Name + " " + length.Name;
      // Only the force part is pluralized, and the symbol joins both symbols with a middle dot.
      this.plural = force.PluralName + " " + length.Name;
      this.symbol = force.Symbol + "·" + length.Symbol;
      this.factor = force.Factor * length.Factor;
    }

    internal EnergyUnit(MetricPrefix prefix, EnergyUnit ubase) {
      string prefixName = Metric.GetName( prefix );
      this.key = Metric.GetKey( prefix ) + ubase.Key;
      this.name = prefixName + ubase.Name;
      this.plural = prefixName + ubase.PluralName;
      this.symbol = Metric.GetSymbol( prefix ) + ubase.Symbol;
      // Scales 1.0 from the prefix to MetricPrefix.Base and multiplies by the base factor, so the
      // prefixed factor sits on the same scale as the base unit's.
      this.factor = Metric.Scale( 1.0, prefix, MetricPrefix.Base ) * ubase.Factor;
    }

    internal static string GetCompositeKey(ForceUnit force, LengthUnit length) {
      string fkey = force.Key;
      string lkey = length.Key;
      // Keys containing a space are wrapped in parentheses. For example, a force key "a b" with
      // length key "m" yields "(a b)-m".
      if ( fkey.Contains( " " ) ) {
        fkey = "(" + fkey + ")";
      }
      if ( lkey.Contains( " " ) ) {
        lkey = "(" + lkey + ")";
      }
      return fkey + "-" + lkey;
    }

    public override string ToString() {
      return plural + " (" + symbol + ")";
    }

    public override bool Equals(object obj) {
      EnergyUnit unit = obj as EnergyUnit;
      if ( unit == null ) {
        return false;
      }
      // Equality and GetHashCode use only the key, so units with the same key match as dictionary
      // keys whatever their factors.
      return key == unit.Key;
    }

    public override int GetHashCode() {
      return key.GetHashCode();
    }
  }
}
