namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Internal, so it isn't reachable from other assemblies.
    /// </summary>
    internal enum HeaterPosition //internal for the time being because we don't want customers to use them...
    {
        SupplyAirHeat,
        OutsideAirPreheat,
        MixedAirPreheat,
        Main = SupplyAirHeat,
        SupplyAir = SupplyAirHeat,
        Preheat = OutsideAirPreheat,
    }
}
