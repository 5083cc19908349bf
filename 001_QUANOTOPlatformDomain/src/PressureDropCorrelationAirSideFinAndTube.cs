namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Internal, so it isn't reachable from other assemblies.
    /// </summary>
    internal enum PressureDropCorrelationAirSideFinAndTube //internal for the time being because we don't want customers to use them...
    {
        WavyFin_WangHwangLin,
        Ecat,
        WangHwangLinWavyFin = WavyFin_WangHwangLin,
        ECatAirSide = Ecat,
    }
}
