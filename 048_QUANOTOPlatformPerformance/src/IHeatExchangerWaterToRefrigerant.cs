namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Refrigerant to water heat exchanger (brazed plate, coaxial, chiller or flooded barrel).
    /// </summary>
    internal interface IHeatExchangerWaterToRefrigerant : IHeatExchangerRefrigerant, IHeatExchangerWater
    {
    }
}
