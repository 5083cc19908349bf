namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Evaporator or condenser coil.
    /// </summary>
    internal interface IHeatExchangerAirToRefrigerant : IHeatExchangerRefrigerant, IHeatExchangerAir
    {
        /// <summary>
        /// This flag belongs only to air to refrigerant coils, not to every refrigerant heat
        /// exchanger.
        /// </summary>
        bool IsEvaporativeCondenser { get; }
    }
}
