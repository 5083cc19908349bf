namespace QUANOTO.Ecat.Domain.Enums;

/// <summary>
/// Values 0 to 3 in order.
/// </summary>
public enum HeatSizingType
{
    Emergency, Auxiliary, McaLimited, MechHeat, Maximum, available, Standard
}
