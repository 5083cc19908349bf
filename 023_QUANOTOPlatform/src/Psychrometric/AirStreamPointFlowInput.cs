namespace QUANOTO.Platform.Psychrometric
{
    /// <summary>
    /// This says how a stream's flow is given: as a mass flow, an actual volume, or a standard
    /// volume.
    /// </summary>
    internal enum AirStreamPointFlowInput
    {
        MassFlow,
        ACFM,
        SCFM,
        SCFMa,
        VolumetricFlowRate = SCFM,
    }
}
