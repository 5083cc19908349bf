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
    }
}
