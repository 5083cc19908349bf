/*
 * Maps a piping package row describing its loops, series and parallel pumps, heat exchangers, and
 * two lists of up to twelve named items each. Apart from Description, every value is nullable and
 * none is checked against another. Each item is a separate name and quantity property pair rather
 * than an entry in a collection.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class PipingPackage : BaseEntity
{
    internal const string TableName = "PipingPackage";

    [StringLength(250)]
    public string Description { get; set; }
    /// <summary>
    /// Counts of loops, pumps and branches are whole numbers, while the item quantities further
    /// down are doubles and can hold fractions.
    /// </summary>
    public int? LoopQuantity { get; set; }
    [StringLength(50)]
    public string? LoopType { get; set; }
    public int? PumpQuantitySeries { get; set; }
    /// <summary>
    /// The series and parallel heat exchanger flags are separate nullable booleans, so both, one or
    /// neither may be true, or either may be unset.
    /// </summary>
    public bool? HasHeatExchangerSeries { get; set; }
    public bool? HasHeatExchangerParallel { get; set; }
    public int? ParallelBranchQuantity { get; set; }
    public int? PumpQuantityParallel { get; set; }
    /// <summary>
    /// Series item slots run from 1 to 12; StringLength limits each name to 50 characters, and each
    /// name pairs with the quantity of the same number, but a name may be set without its quantity
    /// or the other way round.
    /// </summary>
    [StringLength(50)]
    public string? Item1NameSeries { get; set; }
    public double? Item1QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item2NameSeries { get; set; }
    public double? Item2QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item3NameSeries { get; set; }
    public double? Item3QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item4NameSeries { get; set; }
    public double? Item4QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item5NameSeries { get; set; }
    public double? Item5QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item6NameSeries { get; set; }
    public double? Item6QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item7NameSeries { get; set; }
    public double? Item7QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item8NameSeries { get; set; }
    public double? Item8QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item9NameSeries { get; set; }
    public double? Item9QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item10NameSeries { get; set; }
    public double? Item10QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item11NameSeries { get; set; }
    public double? Item11QuantitySeries { get; set; }
    [StringLength(50)]
    public string? Item12NameSeries { get; set; }
    public double? Item12QuantitySeries { get; set; }
    /// <summary>
    /// The parallel slots repeat the series layout with their own twelve pairs, kept apart by the
    /// Parallel suffix.
    /// </summary>
    [StringLength(50)]
    public string? Item1NameParallel { get; set; }
    public double? Item1QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item2NameParallel { get; set; }
    public double? Item2QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item3NameParallel { get; set; }
    public double? Item3QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item4NameParallel { get; set; }
    public double? Item4QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item5NameParallel { get; set; }
    public double? Item5QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item6NameParallel { get; set; }
    public double? Item6QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item7NameParallel { get; set; }
    public double? Item7QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item8NameParallel { get; set; }
    public double? Item8QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item9NameParallel { get; set; }
    public double? Item9QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item10NameParallel { get; set; }
    public double? Item10QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item11NameParallel { get; set; }
    public double? Item11QuantityParallel { get; set; }
    [StringLength(50)]
    public string? Item12NameParallel { get; set; }
    /// <summary>
    /// Slot 12 is the last pair in each set; holding a thirteenth item means adding another name
    /// and quantity property.
    /// </summary>
    public double? Item12QuantityParallel { get; set; }
}
