namespace QUANOTO.Unit.Services.Enums;

/// <summary>
/// Feature-string category map types, numbered as the catalogue's FsCategoryMapType rows
/// (1 feature, 2 paint and special, 3 warranty, 4 shipping and air-curtain weight).
/// </summary>
public enum OptionTypes
{
    NotSet,
    Feature,
    SpecialPaint,
    Warranty,
    ShippingAirCurtainWt
}
