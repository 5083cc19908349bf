namespace QUANOTO.Ecat.Domain.Enums;

/// <summary>
/// The heating sizing option stored in an order line's HeatSizing column.
/// </summary>
public enum HtgSizingOptionType
{
    Standard, Maximum, Minimum
}
