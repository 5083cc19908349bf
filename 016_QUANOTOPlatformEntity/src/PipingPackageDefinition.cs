/*
 * Maps the PipingPackage table to an entity that holds a package's loop and pump settings and
 * twelve series and twelve parallel item slots; each slot has a name of up to 50 characters and a
 * nullable quantity. Each slot also has a component property that is not stored in the table. The
 * helpers at the end look up a property by its name string through reflection. A caller can
 * therefore address a slot such as Item3NameSeries, read its name and quantity, and attach a
 * resolved component with SetPipingComponent.
 */
namespace QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;

/// <summary> Declares entity framework access to the PipingPackage database table. </summary>
[Table(TableName)]
public sealed class PipingPackageDefinition : BaseEntity {
  /// <summary>
  /// This is a const so the Table attribute on the class can use it as the mapped table name.
  /// </summary>
  internal const string TableName = "PipingPackage";
  /// <summary>
  /// Every helper below looks up properties on this type by name, so renaming any Item property
  /// breaks those lookups at run time rather than at compile time.
  /// </summary>
  private static readonly Type Type = typeof(PipingPackageDefinition);

  [StringLength(250)] public string Description { get; set; }

  public int? LoopQuantity { get; set; }

  public PipingPackageLoopType LoopType { get; set; }

  public int? PumpQuantitySeries { get; set; }

  public bool? HasHeatExchangerSeries { get; set; }

  public bool? HasHeatExchangerParallel { get; set; }

  public int? ParallelBranchQuantity { get; set; }

  public int? PumpQuantityParallel { get; set; }

  /// <summary>
  /// Series slots 1 to 12 each pair a name with the quantity of the same number, and the parallel
  /// slots that start at Item1NameParallel follow the same pattern.
  /// </summary>
  [StringLength(50)] public string Item1NameSeries { get; set; }

  public double? Item1QuantitySeries { get; set; }

  [StringLength(50)] public string Item2NameSeries { get; set; }

  public double? Item2QuantitySeries { get; set; }

  [StringLength(50)] public string Item3NameSeries { get; set; }

  public double? Item3QuantitySeries { get; set; }

  [StringLength(50)] public string Item4NameSeries { get; set; }

  public double? Item4QuantitySeries { get; set; }

  [StringLength(50)] public string Item5NameSeries { get; set; }

  public double? Item5QuantitySeries { get; set; }

  [StringLength(50)] public string Item6NameSeries { get; set; }

  public double? Item6QuantitySeries { get; set; }

  [StringLength(50)] public string Item7NameSeries { get; set; }

  public double? Item7QuantitySeries { get; set; }

  [StringLength(50)] public string Item8NameSeries { get; set; }

  public double? Item8QuantitySeries { get; set; }

  [StringLength(50)] public string Item9NameSeries { get; set; }

  public double? Item9QuantitySeries { get; set; }

  [StringLength(50)] public string Item10NameSeries { get; set; }

  public double? Item10QuantitySeries { get; set; }

  [StringLength(50)] public string Item11NameSeries { get; set; }

  public double? Item11QuantitySeries { get; set; }

  [StringLength(50)] public string Item12NameSeries { get; set; }

  public double? Item12QuantitySeries { get; set; }

  [StringLength(50)] public string Item1NameParallel { get; set; }

  public double? Item1QuantityParallel { get; set; }

  [StringLength(50)] public string Item2NameParallel { get; set; }

  public double? Item2QuantityParallel { get; set; }

  [StringLength(50)] public string Item3NameParallel { get; set; }

  public double? Item3QuantityParallel { get; set; }

  [StringLength(50)] public string Item4NameParallel { get; set; }

  public double? Item4QuantityParallel { get; set; }

  [StringLength(50)] public string Item5NameParallel { get; set; }

  public double? Item5QuantityParallel { get; set; }

  [StringLength(50)] public string Item6NameParallel { get; set; }

  public double? Item6QuantityParallel { get; set; }

  [StringLength(50)] public string Item7NameParallel { get; set; }

  public double? Item7QuantityParallel { get; set; }

  [StringLength(50)] public string Item8NameParallel { get; set; }

  public double? Item8QuantityParallel { get; set; }

  [StringLength(50)] public string Item9NameParallel { get; set; }

  public double? Item9QuantityParallel { get; set; }

  [StringLength(50)] public string Item10NameParallel { get; set; }

  public double? Item10QuantityParallel { get; set; }

  [StringLength(50)] public string Item11NameParallel { get; set; }

  public double? Item11QuantityParallel { get; set; }

  [StringLength(50)] public string Item12NameParallel { get; set; }

  public double? Item12QuantityParallel { get; set; }

  /// <summary>
  /// These are NotMapped, so they are not stored; their private setters are written only through
  /// SetPipingComponent.
  /// </summary>
  [NotMapped] internal PipingComponentDefinition Item1ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item2ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item3ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item4ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item5ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item6ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item7ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item8ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item9ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item10ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item11ComponentSeries { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item12ComponentSeries { get; private set; }

  [NotMapped] internal PipingComponentDefinition Item1ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item2ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item3ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item4ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item5ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item6ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item7ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item8ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item9ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item10ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item11ComponentParallel { get; private set; }
  [NotMapped] internal PipingComponentDefinition Item12ComponentParallel { get; private set; }

  /// <summary>
  /// Returns true only when the public property named by property holds a non-null string, so a
  /// non-string property such as LoopQuantity yields false. An unknown name makes GetProperty
  /// return null, and the next line then throws.
  /// </summary>
  internal bool GetPipingComponentName(string property, out string component)
  {
    PropertyInfo prop = Type.GetProperty(property);
    component = prop.GetValue(this, null) as string;
    return component != null;
  }

  /// <summary>
  /// Searches only non-public instance properties, which are the internal ItemN Component slots; a
  /// public name such as Item1NameSeries is not found, and GetValue then throws. Returns false
  /// while the slot is unset.
  /// </summary>
  internal bool GetPipingComponent(string field, out PipingComponentDefinition component)
  {
    PropertyInfo prop = Type.GetProperty(field, BindingFlags.Instance | BindingFlags.NonPublic);
    component = prop.GetValue(this) as PipingComponentDefinition;
    return component != null;
  }

  internal bool GetPipingComponentQuantity(string property, out double quantity)
  {
    object value = Type.GetProperty(property).GetValue(this, null);
    // A nullable double that has a value boxes to a plain double, so Item2QuantitySeries = 4.0
    // gives 4 and true, and null gives NaN and false. An int? such as PumpQuantitySeries boxes to
    // int and also gives NaN.
    quantity = value is double ? (double)value : double.NaN;
    return double.IsNaN(quantity) == false;
  }

  /// <summary>
  /// PropertyInfo.SetValue can call the private setter, so this is the only way code outside the
  /// class fills a component slot.
  /// </summary>
  internal void SetPipingComponent(string field, PipingComponentDefinition component)
  {
    Type.GetProperty(field, BindingFlags.Instance | BindingFlags.NonPublic)
        .SetValue(this, component);
  }
}
