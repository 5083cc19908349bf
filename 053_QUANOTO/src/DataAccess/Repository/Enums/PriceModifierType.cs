namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// How a pricing modifier applies; the value is PriceModifierType.Id in the catalogue database.
    /// </summary>
    public enum PriceModifierType
    {
        None,
        Pricing,
        PricingPerFT,
        Ductwork,
        SupplyToeKick,
        Special
    }
}
