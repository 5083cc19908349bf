namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// The map type of a feature-string category; the value is FsCategoryMapType.Id in the catalogue
    /// database (GetFsCategoryType), 0 when no map type matches.
    /// </summary>
    public enum FsCatMapType
    {
        None,
        Feature,
        Paint,
        /// <summary>The catalogue's Warranty map type: options priced as the standard warranty.</summary>
        Standard,
        ShippingAirCurtainWeight
    }
}
