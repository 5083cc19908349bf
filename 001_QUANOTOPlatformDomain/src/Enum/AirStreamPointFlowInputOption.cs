namespace QUANOTO.Platform.Domain.Enum
{
    public enum AirStreamPointFlowInputOption
    {
        MassFlow,
        ACFM,
        SCFM,
        ScfmAtAltitude,
        /// <summary>
        /// SCFMa is an alias sharing the value of ScfmAtAltitude, so both names parse to the same
        /// option.
        /// </summary>
        SCFMa = ScfmAtAltitude,
        // Long names that the calculation library uses for the same options.
        ActualVolumetricFlowRate = ACFM,
        StandardVolumetricFlowRate = SCFM,
        StandardVolumetricFlowRateAtAltitude = ScfmAtAltitude,
    }
}
