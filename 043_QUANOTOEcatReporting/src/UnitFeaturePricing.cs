/*
 * Holds one priced line, plus six lists that group a unit's price lines by area.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.Reporting;

public class UnitFeaturePriceDetail()
{
    public UnitFeaturePriceDetailSection? Section;
    public string? Name;
    public string Description = default!;
    public decimal Price = 0.0m;

    /// <summary>
    /// Drops the name prefix when Name is null or whitespace, and formats Price as currency with
    /// two decimals in the current culture.
    /// </summary>
    public override string ToString() =>
    string.IsNullOrWhiteSpace(Name) ?
        $"{Description}, {Price:C2}" :
        $"{Name}: {Description}, {Price:C2}";
}

/// <summary>
/// The lists start empty, so callers can add to them without null checks.
/// </summary>
public class UnitFeaturePricing
{
    public List<UnitFeaturePriceDetail> Feature = [];
    public List<UnitFeaturePriceDetail> Fan = [];
    public List<UnitFeaturePriceDetail> Controls = [];
    public List<UnitFeaturePriceDetail> ControlsPart = [];
    public List<UnitFeaturePriceDetail> Spa = [];
    public List<UnitFeaturePriceDetail> Warranty = [];
}
